namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Operation list that represents an operation list no longer existing.
	/// </summary>
	/// <remarks>
	/// This class has been implemented as a singleton to allow the representation of the unknown state to be easily used throughout the client application and to keep down the amount of
	/// instances associated with the operation lists.
	/// </remarks>
	public class OperationListNotExists
		: SingletonOperationListBase<OperationListNotExists>
	{
	}
}
