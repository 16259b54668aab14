using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled RootDSE request.</summary>
    public class HandleRootDSERequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleRootDSERequestNotificationFactory(string user, string address)
            : base("Root DSE search", user, address)
        {
        }
    }
}
