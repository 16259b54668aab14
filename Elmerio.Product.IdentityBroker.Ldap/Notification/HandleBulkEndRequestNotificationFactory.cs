using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled BulkEnd request.</summary>
    public class HandleBulkEndRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBulkEndRequestNotificationFactory(string user, string address)
            : base("Bulk end", user, address)
        {
        }
    }
}
