using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Delete request.</summary>
    public class HandleDeleteRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleDeleteRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Delete " + dn, user, address)
        {
        }
    }
}
