/*
 * Handler signature for OnFaulted, which receives the sender and the exception with its retry
 * count.
 */
namespace Elmerio.Product.EventBroker
{
	public delegate void OperationListFaultedEventHandler(object sender, IOperationListFaultedEventArgs eventArgs);
}
