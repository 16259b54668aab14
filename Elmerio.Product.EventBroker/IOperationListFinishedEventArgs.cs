/*
 * List-level event data that reports whether the run succeeded.
 */
namespace Elmerio.Product.EventBroker
{
    public interface IOperationListFinishedEventArgs : IOperationListEventArgsBase
    {
        bool Succeeded { get; }
    }
}
