using System;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Event arguments of a notification about an operation list's operation.</summary>
	public abstract class OperationListOperationEventArgsBase : OperationListEventArgsBase, IOperationListOperationEventArgsBase
	{
		private readonly Guid _OperationId;

		/// <summary>Gets the operation identifier.</summary>
		/// <value>The operation identifier.</value>
		public Guid OperationId
		{
			get { return _OperationId; }
		}

		/// <summary>Initializes a new instance of the <see cref="OperationListOperationEventArgsBase" /> class.</summary>
		/// <param name="operationListId">The operation list identifier.</param>
		/// <param name="operationListName">The name of the operation list.</param>
		/// <param name="operationId">The operation identifier.</param>
		/// <exception cref="ArgumentNullException"><paramref name="operationListName"/> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para><paramref name="operationListId"/> is <see cref="Guid.Empty"/>].</para>
		/// <para>- or -</para>
		/// <para><paramref name="operationId" /> is <see cref="Guid.Empty" />.</para>
		/// </exception>
		protected OperationListOperationEventArgsBase(Guid operationListId, string operationListName, Guid operationId) : base(operationListId, operationListName)
		{
			// The list identifier and name are checked by the base constructor before this runs,
			// so a bad list identifier is reported first when both identifiers are empty.
			if (operationId == Guid.Empty) throw new ArgumentOutOfRangeException("operationId");

			// The operation identifier is readonly and fixed for the lifetime of the event
			// arguments.
			_OperationId = operationId;
		}
	}
}
