using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Bind request.</summary>
    public class HandleBindRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleBindRequestNotificationFactory(string user, string address)
            : base("Bind", user, address)
        {
        }
    }
}
