using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A job that asks for an operation list to be run.
    /// </summary>
    public interface IRequestOperationListExecutionJob : IJob
    {
    }
}
