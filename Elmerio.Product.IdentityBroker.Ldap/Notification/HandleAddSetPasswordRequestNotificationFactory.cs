using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled AddSetPassword request.</summary>
    public class HandleAddSetPasswordRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleAddSetPasswordRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Set password (add) " + dn, user, address)
        {
        }
    }
}
