/*
 * Empty message whose type alone signals subscribers to back up configuration.
 */
namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    public class BackupConfigurationNotificationMessage
        : IBackupConfigurationNotificationMessage
    {
    }
}
