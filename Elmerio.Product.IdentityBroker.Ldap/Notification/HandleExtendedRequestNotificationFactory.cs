using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Extended request.</summary>
    public class HandleExtendedRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleExtendedRequestNotificationFactory(string user, string address)
            : base("Extended", user, address)
        {
        }
    }
}
