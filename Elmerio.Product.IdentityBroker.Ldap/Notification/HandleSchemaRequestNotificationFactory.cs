using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The notifications of a handled Schema request.</summary>
    public class HandleSchemaRequestNotificationFactory : HandleRequestNotificationFactoryBase
    {
        /// <summary>Creates the instance.</summary>
        public HandleSchemaRequestNotificationFactory(string user, string address)
            : base("Schema search", user, address)
        {
        }
    }
}
