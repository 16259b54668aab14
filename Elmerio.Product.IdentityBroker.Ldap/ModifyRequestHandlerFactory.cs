/*
 * Creates modify handlers that combine the adapter engine from the factory information with the
 * one cache passed to the constructor. It also creates modify notification factories that carry
 * the request DN, the requesting user and the connection address.
 */
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;

namespace Elmerio.Product.IdentityBroker
{
    public class ModifyRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
    {
        /// <summary>
        /// Assigned only in the constructor after a null check, and shared by all modify handlers
        /// this factory produces.
        /// </summary>
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        public ModifyRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
        {
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
            _EntityCache = entityCache;
        }

        public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
        {
            return new ModifyRequestHandler(factoryInformation.AdapterEngine, _EntityCache);
        }

        public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
        {
            return new HandleModifyRequestNotificationFactory(message.RequestDN, factoryInformation.User, factoryInformation.Connection.Address);
        }
    }
}
