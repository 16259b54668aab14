/*
 * Handler signature for the executor's OnStart event, which receives the sender and start data.
 */
namespace Elmerio.Product.EventBroker
{
	public delegate void OperationListStartEventHandler(object sender, IOperationListStartedEventArgs eventArgs);
}
