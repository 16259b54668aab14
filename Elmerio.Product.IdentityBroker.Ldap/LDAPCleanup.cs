/*
 * Holds no state or members; its two interfaces alone define it.
 */
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class LDAPCleanup : ILDAPCleanup, INotificationMessage
    {
        public LDAPCleanup()
        {
        }
    }
}
