/*
 * Supplies the handler and notification factory for bulk update requests. Each handler receives
 * the adapter engine and bulk transaction from the factory information, plus the single entity
 * cache given to this factory.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;


namespace Elmerio.Product.IdentityBroker
{
	public class BulkUpdateRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
		#endregion

		#region Constructors

		public BulkUpdateRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
		{
            // A null cache is rejected at construction, so every handler built later receives a
            // real cache.
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
    		_EntityCache = entityCache;
        }
        #endregion
        #region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			// The arguments go in the order engine, transaction, cache. The transaction comes from
			// the factory information for each call, while the cache is the one held here.
			return new BulkUpdateRequestHandler(factoryInformation.AdapterEngine, factoryInformation.BulkTransaction, _EntityCache);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			return new HandleBulkUpdateRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
