using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Unbind request.</summary>
    public class HandleUnbindRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleUnbindRequestNotificationFactory(string user, string address)
            : base("Unbind", user, address)
        {
        }
    }
}
