using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled BulkUpdate request.</summary>
    public class HandleBulkUpdateRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBulkUpdateRequestNotificationFactory(string user, string address)
            : base("Bulk update", user, address)
        {
        }
    }
}
