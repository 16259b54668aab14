using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Compare request.</summary>
    public class HandleCompareRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleCompareRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Compare " + dn, user, address)
        {
        }
    }
}
