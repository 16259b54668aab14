using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Add request.</summary>
    public class HandleAddRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleAddRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Add " + dn, user, address)
        {
        }
    }
}
