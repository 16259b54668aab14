/*
 * Supplies the handler and notification factory for change log requests. Each handler gets several
 * engines and the set of current search requests from the factory information, together with the
 * one entity cache held by this factory.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class ChangeLogRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
		#endregion
		#region Constructors

		public ChangeLogRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
		{
            // A null cache fails here at construction, not later when a handler first uses it.
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
    		_EntityCache = entityCache;
        }
        #endregion
        #region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			// The LDAP engine, change log engine and current search requests are read from the
			// factory information on each call. Only the cache is fixed for the factory's
			// lifetime.
			return new ChangeLogRequestHandler(factoryInformation.AdapterEngine, factoryInformation.LDAPEngine, factoryInformation.ChangeLogEngine, factoryInformation.CurrentSearchRequests, _EntityCache);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			return new HandleChangeLogRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
