/*
 * Supplies the handler and notification factory for the password modify extended request. Every
 * handler gets the adapter engine from the factory information together with the single entity
 * cache held by this factory.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class PasswordModifyRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
		#endregion
		#region Constructors

		public PasswordModifyRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
		{
            // A null cache fails at construction rather than inside a handler.
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
    		_EntityCache = entityCache;
        }
        #endregion
        #region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			return new PasswordModifyExtendedRequestHandler(factoryInformation.AdapterEngine, _EntityCache);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			// Unlike the two other password factories, this notification carries only the user and
			// connection address, without the request DN.
			return new HandleExtendedRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
