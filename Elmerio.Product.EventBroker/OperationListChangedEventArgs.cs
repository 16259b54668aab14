using System;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Event arguments of a notification from an operation list changing notification.</summary>
	public class OperationListChangedEventArgs : OperationListOperationEventArgsBase, IOperationListChangedEventArgs
	{
		private readonly IOperationStatus _OperationStatus;

		/// <summary>Initializes a new instance of the <see cref="OperationListChangedEventArgs"/> class.</summary>
		/// <param name="operationListId">The operation list identifier.</param>
		/// <param name="operationListName">The name of the operation list.</param>
		/// <param name="operationId">The operation identifier.</param>
		/// <param name="operationStatus">The operation status.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="operationListName"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="operationStatus"/> is <see langword="null" />.</para>
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para><paramref name="operationListId"/> is <see cref="Guid.Empty"/>].</para>
		/// <para>- or -</para>
		/// <para><paramref name="operationId" /> is <see cref="Guid.Empty" />.</para>
		/// </exception>
		public OperationListChangedEventArgs(Guid operationListId, string operationListName, Guid operationId, IOperationStatus operationStatus) : base(operationListId, operationListName, operationId)
		{
			// The status object is held by reference, not copied. A handler that reads it later
			// sees whatever state it holds at that time, not necessarily the state at the moment
			// the event was raised.
			if (operationStatus == null) throw new ArgumentNullException("operationStatus");

			_OperationStatus = operationStatus;
		}

		/// <summary>Gets the state.</summary>
		/// <value>The state.</value>
		public IOperationStatus OperationStatus
		{
			// This returns the same status instance that was passed in, so callers see any later
			// SetOperationState or SetOperationChangeId calls.
			get { return _OperationStatus; }
		}
	}
}
