using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled BulkStart request.</summary>
    public class HandleBulkStartRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBulkStartRequestNotificationFactory(string user, string address)
            : base("Bulk start", user, address)
        {
        }
    }
}
