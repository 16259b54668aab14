/*
 * A notification message that can evaluate itself against an alert repository.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IAlertNotification : INotificationMessage
    {
        void EvaluateAlert(IAlertRepository alertRepository);
    }
}
