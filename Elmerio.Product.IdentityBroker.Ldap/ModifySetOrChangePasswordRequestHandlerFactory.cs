/*
 * Supplies the handler and notification factory for modify requests that set or change a password.
 * Every handler shares the entity cache given at construction, and every notification names the
 * request DN, the user and the connection address.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class ModifySetOrChangePasswordRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
		#endregion
		#region Constructors

		public ModifySetOrChangePasswordRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
		{
            // A null cache is rejected up front, so handlers never receive null.
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
    		_EntityCache = entityCache;
        }
        #endregion
        #region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			return new ModifySetOrChangePasswordRequestHandler(factoryInformation.AdapterEngine, _EntityCache);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			// The DN comes from the incoming message, while the user and address come from the
			// factory information for this call.
			return new HandleModifySetOrChangePasswordRequestNotificationFactory(message.RequestDN, factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
