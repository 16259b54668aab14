/*
 * Handler signature for the executor's OnStopped event, which receives the sender and stop data.
 */
namespace Elmerio.Product.EventBroker
{
	public delegate void OperationListStoppedEventHandler(object sender, IOperationListStoppedEventArgs eventArgs);
}
