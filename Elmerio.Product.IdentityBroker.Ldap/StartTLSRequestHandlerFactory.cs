/*
 * Builds StartTLS handlers that need only the adapter engine, and gives them the generic
 * extended-request notification factory, which records the user and connection address but reads
 * nothing from the message.
 */
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    public class StartTLSRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            return new StartTLSRequestHandler(factoryInformation.AdapterEngine);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message,
            IRequestHandlerFactoryInformation factoryInformation)
        {
            return new HandleExtendedRequestNotificationFactory(factoryInformation.User,
                factoryInformation.Connection.Address);
        }
    }
}
