/*
 * Handler signature for OnFinished, which receives the sender and whether the run succeeded.
 */
namespace Elmerio.Product.EventBroker
{
	public delegate void OperationListFinishedEventHandler(object sender, IOperationListFinishedEventArgs eventArgs);
}
