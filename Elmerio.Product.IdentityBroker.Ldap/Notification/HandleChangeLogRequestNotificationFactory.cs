using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled ChangeLog request.</summary>
    public class HandleChangeLogRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleChangeLogRequestNotificationFactory(string user, string address)
            : base("Change log search", user, address)
        {
        }
    }
}
