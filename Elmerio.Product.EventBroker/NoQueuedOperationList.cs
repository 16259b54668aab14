namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Operation list that represents no queued operation list.
	/// </summary>
	public class NoQueuedOperationList
		: SingletonOperationListBase<NoQueuedOperationList>
	{
	}
}
