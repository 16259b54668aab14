/*
 * Creates bulk start handlers from the adapter engine and bulk transaction in the factory
 * information. It also creates notification factories that carry the user and connection address,
 * and keeps no state between calls.
 */
using ZenmeDor.IO;


namespace Elmerio.Product.IdentityBroker
{
	public class BulkStartRequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			return new BulkStartRequestHandler(factoryInformation.AdapterEngine, factoryInformation.BulkTransaction);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			return new HandleBulkStartRequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
