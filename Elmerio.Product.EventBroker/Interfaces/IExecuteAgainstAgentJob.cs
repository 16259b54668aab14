using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A job that executes a request against the agents of a type.
    /// </summary>
    public interface IExecuteAgainstAgentJob : IJob
    {
    }
}
