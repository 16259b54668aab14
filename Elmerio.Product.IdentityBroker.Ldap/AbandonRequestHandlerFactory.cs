/*
 * Builds abandon handlers bound to the adapter engine and connection from the factory information.
 * It also builds notification factories that record the message id, the user and the connection
 * address.
 */
using System.Net.Security;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    public class AbandonRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            return new AbandonRequestHandler(factoryInformation.AdapterEngine, factoryInformation.Connection);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message,
            IRequestHandlerFactoryInformation factoryInformation)
        {
            // This is the id on the incoming message envelope, not the id inside the abandon
            // request that the handler passes to the connection.
            return new HandleAbandonRequestNotificationFactory(message.MessageId, factoryInformation.User,
                factoryInformation.Connection.Address);
        }
    }
}
