namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Operation list for where the operation list is in a running state.
	/// </summary>
	public class OperationListRunning
		: SpecialOperationListBase
	{
		#region Constructors

		/// <see cref="SpecialOperationListBase(IOperationListInformation)"/>
		public OperationListRunning(IOperationListInformation operationList)
			: base(operationList)
		{
		}

		#endregion
    }
}
