using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Abandon request.</summary>
    public class HandleAbandonRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleAbandonRequestNotificationFactory(int messageId, string user, string address)
            : base("Abandon " + messageId, user, address)
        {
        }
    }
}
