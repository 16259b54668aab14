/*
 * Creates root DSE request handlers that all share the one generator given at construction and
 * take their adapter engine from the factory information. It also creates notification factories
 * that carry the user and connection address.
 */
using System;
using ZenmeDor.Value;


namespace Elmerio.Product.IdentityBroker
{
	public class RootDSERequestHandlerFactory : ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation>
	{
		#region Fields
		private readonly IRootDSEGenerator _Generator;
		#endregion
		#region Constructors

		public RootDSERequestHandlerFactory(IRootDSEGenerator generator)
		{
			_Generator = generator;
		}
		#endregion
		#region Methods

		public ILDAPRequestHandler CreateComponent(IRequestHandlerFactoryInformation factoryInformation)
		{
			// A null argument fails here with ArgumentNullException instead of a
			// NullReferenceException when AdapterEngine is read.
			if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
			return new RootDSERequestHandler(_Generator, factoryInformation.AdapterEngine);
		}

		public ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, IRequestHandlerFactoryInformation factoryInformation)
		{
			return new HandleRootDSERequestNotificationFactory(factoryInformation.User, factoryInformation.Connection.Address);
		}
		#endregion
	}
}
