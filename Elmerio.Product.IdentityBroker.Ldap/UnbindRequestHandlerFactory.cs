/*
 * Builds unbind handlers that receive both the adapter engine and the connection, while their
 * notification factories record only the user and connection address and read nothing from the
 * message.
 */
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    public class UnbindRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            return new UnbindRequestHandler(factoryInformation.AdapterEngine, factoryInformation.Connection);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message,
            IRequestHandlerFactoryInformation factoryInformation)
        {
            return new HandleUnbindRequestNotificationFactory(factoryInformation.User,
                factoryInformation.Connection.Address);
        }
    }
}
