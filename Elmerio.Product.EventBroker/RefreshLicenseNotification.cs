using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    ///  A refresh license message service.
    /// </summary>
    public class RefreshLicenseNotification : IRefreshLicenseNotification
    {
    }
}
