namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Operation list for where the operation list is in a conflict with group state.
	/// </summary>
	public class OperationListConflictsWithGroup
		: SpecialOperationListBase
	{
		#region Constructors

		/// <see cref="SpecialOperationListBase(IOperationListInformation)"/>
		public OperationListConflictsWithGroup(IOperationListInformation operationList)
			: base(operationList)
		{
		}

		#endregion
    }
}
