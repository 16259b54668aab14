/*
 * Notification message carrying one operation's configuration information.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationAddedMessage : INotificationMessage
    {
        IOperationConfigurationInformation OperationInformation { get; }
    }
}
