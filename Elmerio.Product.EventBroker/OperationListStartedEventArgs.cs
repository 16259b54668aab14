namespace Elmerio.Product.EventBroker
{
	using System;

	/// <summary>
	/// Event arguments to indicate that an <see cref="IOperationList"/> has just started.
	/// </summary>
	public class OperationListStartedEventArgs
		: OperationListEventArgsBase
		, IOperationListStartedEventArgs
	{
		#region Construction

		/// <summary>
		/// Create a new instance.
		/// </summary>
		/// <param name="operationListId">The id of the <see cref="IOperationList"/> to create.</param>
		/// <param name="operationListName">The name of the <see cref="IOperationList"/> to create.</param>
		public OperationListStartedEventArgs(Guid operationListId, string operationListName)
			: base(operationListId, operationListName)
		{
		}
		#endregion
	}
}
