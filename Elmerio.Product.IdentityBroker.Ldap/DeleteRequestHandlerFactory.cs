/*
 * Builds delete handlers that all share the one DN-keyed entity cache given to the factory, so an
 * entry changed through one handler is seen by the others. Notification factories record the
 * request DN, the user and the connection address.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.Product.IdentityBroker
{
    public class DeleteRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        public DeleteRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
        {
            // Rejecting null here means every handler this factory creates gets a non-null cache.
            if (entityCache == null)
                throw new ArgumentNullException("entityCache");

            _EntityCache = entityCache;
        }

        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            // Each handler gets the same cache instance, and the connection is not passed to it.
            return new DeleteRequestHandler(factoryInformation.AdapterEngine, _EntityCache);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message,
            IRequestHandlerFactoryInformation factoryInformation)
        {
            return new HandleDeleteRequestNotificationFactory(message.RequestDN, factoryInformation.User,
                factoryInformation.Connection.Address);
        }
    }
}
