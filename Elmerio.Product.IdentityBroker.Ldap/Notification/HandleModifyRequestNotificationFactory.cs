using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Modify request.</summary>
    public class HandleModifyRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleModifyRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Modify " + dn, user, address)
        {
        }
    }
}
