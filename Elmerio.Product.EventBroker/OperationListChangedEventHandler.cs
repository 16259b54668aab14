/*
 * Handler signature for the executor's OnChanged event, which receives the sender and change data.
 */
namespace Elmerio.Product.EventBroker
{
	public delegate void OperationListChangedEventHandler(object sender, IOperationListChangedEventArgs eventArgs);
}
