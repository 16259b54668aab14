namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Operation list for where the operation list is in a disabled state.
	/// </summary>
	public class OperationListDisabled
		: SpecialOperationListBase
	{
		#region Constructors

		/// <see cref="SpecialOperationListBase(IOperationListInformation)"/>
		public OperationListDisabled(IOperationListInformation operationList)
			: base(operationList)
		{
		}

		#endregion
    }
}
