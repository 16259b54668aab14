/*
 * Builds an LDAPConnection for one TCP client. It reads each dependency off the factory
 * information object and passes them to the constructor in a fixed order: client, LDAP engine,
 * adapter engine, change-log engine, handler factory repository, search-request store, message
 * service and branding.
 */
namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;
    using System.Net.Sockets;

    public class LDAPConnectionFactory : ILDAPConnectionFactory
    {
        #region ILDAPConnectionFactory Members

        public ILDAPConnection CreateComponent(
            ILDAPConnectionFactoryInformation factoryInformation)
        {
            // factoryInformation is not checked, so a null argument throws as soon as this first
            // property is read.
            var tcpClient = factoryInformation.TcpClient;
            var ldapEngine =
                factoryInformation.LDAPEngine;
            var adapterEngine =
                factoryInformation.AdapterEngine;
            var changeLogEngine =
                factoryInformation.ChangeLogEngine;
            var handlerFactoryRepository =
                factoryInformation.HandlerFactoryRepository;
            var currentSearchRequests =
                factoryInformation.CurrentSearchRequests;
            var messageService =
                factoryInformation.MessageService;
            var branding =
                factoryInformation.Branding;
            return new LDAPConnection(
                tcpClient, ldapEngine, adapterEngine, changeLogEngine,
                handlerFactoryRepository, currentSearchRequests, messageService,
                branding);
        }

        #endregion
    }
}
