using System;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Event arguments of an operation list notification.</summary>
	public abstract class OperationListEventArgsBase : EventArgs, IOperationListEventArgsBase
	{
		private readonly Guid _OperationListId;
		private readonly string _OperationListName;

		/// <summary>Gets the operation list identifier.</summary>
		/// <value>The operation list identifier.</value>
		public Guid OperationListId
		{
			get { return _OperationListId; }
		}

		/// <summary>Gets the name of the operation list.</summary>
		/// <value>The name of the operation list.</value>
		public string OperationListName
		{
			get { return _OperationListName; }
		}

		/// <summary>Initializes a new instance of the <see cref="OperationListEventArgsBase" /> class.</summary>
		/// <param name="operationListId">The operation list identifier.</param>
		/// <param name="operationListName">The name of the operation list.</param>
		/// <exception cref="ArgumentNullException"><paramref name="operationListName"/> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="operationListId" /> is <see cref="Guid.Empty" />.</exception>
		protected OperationListEventArgsBase(Guid operationListId, string operationListName)
		{
			// The name may be empty but not null; only the identifier is required to be non-empty.
			if (operationListName == null) throw new ArgumentNullException("operationListName");
			// Guid.Empty is rejected so that every list event can be traced back to a real list.
			if (operationListId == Guid.Empty) throw new ArgumentOutOfRangeException("operationListId");

			// Both fields are readonly, so the arguments cannot change after the event is raised.
			_OperationListId = operationListId;
			_OperationListName = operationListName;
		}
	}
}
