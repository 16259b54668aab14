using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks the licensing engine to read the licence again.
    /// </summary>
    public interface IRefreshLicenseNotification : INotificationMessage
    {
    }
}
