using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Runs the operation lists whose execution is requested through the message service.
    /// </summary>
    public interface IOperationListExecutorSink : INotificationSink<IRequestOperationListExecutionNotificationMessage>, INotificationSink<IRequestNextQueuedOperationListExecutionNotificationMessage>, IDisposable
    {
    }
}
