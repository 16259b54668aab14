/*
 * Creates a bind handler on the adapter engine from the factory information, and a bind
 * notification factory from the user and the connection address. Unlike the other factories here,
 * it involves no entity cache and no request DN.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class BindRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            return new BindRequestHandler(factoryInformation.AdapterEngine);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
        {
            return new HandleBindRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
        }
    }
}
