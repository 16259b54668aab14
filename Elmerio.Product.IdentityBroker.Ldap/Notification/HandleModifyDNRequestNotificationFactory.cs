using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled ModifyDN request.</summary>
    public class HandleModifyDNRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleModifyDNRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Modify DN " + dn, user, address)
        {
        }
    }
}
