using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled ModifySetOrChangePassword request.</summary>
    public class HandleModifySetOrChangePasswordRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleModifySetOrChangePasswordRequestNotificationFactory(DistinguishedName dn, string user, string address)
            : base("Set or change password (modify) " + dn, user, address)
        {
        }
    }
}
