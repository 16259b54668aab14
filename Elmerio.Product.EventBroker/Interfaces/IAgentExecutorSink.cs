using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Executes the requests sent to agents through the message service.
    /// </summary>
    public interface IAgentExecutorSink : INotificationSink<IExecuteAgainstAgentNotificationMessage>, IDisposable
    {
    }
}
