/*
 * Builds schema request handlers that all share the one entity cache given at construction, adding
 * the adapter engine, LDAP engine and current searches from each call's factory information.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class SchemaRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
		#endregion
		#region Constructors

		public SchemaRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
		{
            // A null cache is rejected here, so every handler built later gets a non-null cache.
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
    		_EntityCache = entityCache;
        }
        #endregion
        #region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			// Every handler receives the same cache instance, not a copy.
			return new SchemaRequestHandler(factoryInformation.AdapterEngine, factoryInformation.LDAPEngine, factoryInformation.CurrentSearchRequests, _EntityCache);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			// The notification records the user and connection address, but no request DN.
			return new HandleSchemaRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
