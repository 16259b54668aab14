using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Search request.</summary>
    public class HandleSearchRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleSearchRequestNotificationFactory(DistinguishedName dn, string scope, string user, string address)
            : base(string.Format("Search {0} {1}", dn, scope), user, address)
        {
        }
    }
}
