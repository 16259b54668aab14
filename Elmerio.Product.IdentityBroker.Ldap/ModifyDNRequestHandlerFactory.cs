/*
 * Supplies modify-DN handling. Each created handler gets the adapter engine from the factory
 * information plus the single cache dictionary given to the constructor. The notification factory
 * is built from the request DN, the user and the connection address.
 */
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;

namespace Elmerio.Product.IdentityBroker
{
    public class ModifyDNRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        /// <summary>
        /// Null is rejected in the constructor, so every handler created later receives a non-null
        /// cache.
        /// </summary>
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        public ModifyDNRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
        {
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
            _EntityCache = entityCache;
        }

        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            return new ModifyDNRequestHandler(factoryInformation.AdapterEngine, _EntityCache);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
        {
            return new HandleModifyDNRequestNotificationFactory(message.RequestDN, factoryInformation.User, factoryInformation.Connection.Address);
        }
    }
}
