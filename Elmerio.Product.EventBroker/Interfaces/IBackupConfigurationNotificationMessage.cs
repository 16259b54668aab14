using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks the configuration engine to back up the changed configurations.
    /// </summary>
    public interface IBackupConfigurationNotificationMessage : INotificationMessage
    {
    }
}
