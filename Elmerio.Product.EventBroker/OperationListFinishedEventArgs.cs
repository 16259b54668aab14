using System;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Event arguments of a notification from an operation list finishing notification.</summary>
	public class OperationListFinishedEventArgs : OperationListEventArgsBase, IOperationListFinishedEventArgs
	{
		private readonly bool _Succeeded;

		/// <summary>Initializes a new instance of the <see cref="OperationListFinishedEventArgs"/> class.</summary>
		/// <param name="operationListId">The operation list identifier.</param>
		/// <param name="operationListName">The name of the operation list.</param>
		/// <param name="succeeded"><see langword="true"/> if the operations succeeded, <see langword="false"/> otherwise.</param>
		/// <exception cref="ArgumentNullException"><paramref name="operationListName"/> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="operationListId"/> is <see cref="Guid.Empty"/>].</exception>
		public OperationListFinishedEventArgs(Guid operationListId, string operationListName, bool succeeded) : base(operationListId, operationListName)
		{
			// There is no operation identifier here, because completion applies to the whole list.
			// The base constructor still validates the list identifier and name.
			_Succeeded = succeeded;
		}

		/// <summary>Gets a value indicating whether the operations succeeded.</summary>
		/// <value><see langword="true" /> if the operations succeeded; otherwise, <see langword="false" />.</value>
		public bool Succeeded
		{
			// This is a single flag for the whole list, fixed when the event arguments are
			// created.
			get { return _Succeeded; }
		}
	}
}
