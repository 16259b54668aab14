/*
 * Creates bulk end handlers from the adapter engine and bulk transaction in the factory
 * information. It also creates notification factories that carry the user and connection address,
 * and holds no state of its own.
 */
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class BulkEndRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			return new BulkEndRequestHandler(factoryInformation.AdapterEngine, factoryInformation.BulkTransaction);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			return new HandleBulkEndRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
