/*
 * Supplies the handler and the notification factory for add requests that set a password. Every
 * handler it creates gets the one entity cache passed to the constructor, so all of them share a
 * single store keyed by distinguished name.
 */
using System;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class AddSetPasswordRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;
		#endregion
		#region Constructors

		/// <summary>
		/// A null cache is rejected here, so CreateComponent never passes null to a handler.
		/// </summary>
		public AddSetPasswordRequestHandlerFactory(IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
		{
            if (entityCache == null) throw new System.ArgumentNullException("entityCache");
    		_EntityCache = entityCache;
        }
        #endregion
        #region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			return new AddSetPasswordRequestHandler(factoryInformation.AdapterEngine, _EntityCache);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			// The notification records the request DN from the message, plus the user and
			// connection address, all read when the request arrives.
			return new HandleAddSetPasswordRequestNotificationFactory(message.RequestDN, factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
