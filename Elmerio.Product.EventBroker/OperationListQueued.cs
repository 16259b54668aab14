namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Operation list for where the operation list is in a queued state.
	/// </summary>
	public class OperationListQueued
		: SpecialOperationListBase
	{
		#region Constructors

		/// <see cref="SpecialOperationListBase(IOperationListInformation)"/>
		public OperationListQueued(IOperationListInformation operationList)
			: base(operationList)
		{
		}

		#endregion
    }
}
