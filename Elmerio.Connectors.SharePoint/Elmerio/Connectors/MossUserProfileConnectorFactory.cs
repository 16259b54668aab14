/*
 * Builds a MossUserProfileConnector from a connector's XML configuration in the same steps as the
 * list factory: require factory information, require a communicator child element, parse it into
 * communicator settings, then construct the connector. Unlike the list path, the settings factory
 * is created without a log writer. The connector also receives the entity repository factory.
 */
namespace Elmerio.Connectors
{
	using System;
	using System.Xml.Linq;

	using Elmerio.Communicators;
	using ZenmeDor;
	using Elmerio.Repository;

	/// <summary>
	/// Factory for MossUserProfileConnector connector plugin.
	/// </summary>
	public class MossUserProfileConnectorFactory : IMultiKeyedConnectorFactory
	{
		private static readonly XName CommunicatorElementName = "communicator";

		/// <summary>
		/// Create new <see cref="MossUserProfileConnector"/> from configuration. 
		/// </summary>
		/// <param name="factoryInformation">Configuration information for new connector. Not null.</param>
		/// <returns>New connector.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="factoryInformation"/> is null.</exception>
		public IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation)
		{
			if (factoryInformation == null)
			{
				throw new ArgumentNullException("factoryInformation");
			}

			var connectorConfiguration = factoryInformation.XmlConfiguration;
			var communicatorConfiguration = connectorConfiguration.Element(CommunicatorElementName);
			// A missing communicator child comes back as null here and becomes a
			// SharePointConfigurationException whose message names the element.
			if (communicatorConfiguration == null)
			{
				throw new SharePointConfigurationException(string.Format("Configuration for SharePoint User Profile connector is missing the <{0}> element.", CommunicatorElementName));
			}

			var moss2007UserProfileCommunicatorFactoryInformationFactory = new Moss2007UserProfileCommunicatorFactoryInformationFactory();
			var communicatorFactoryInformation = moss2007UserProfileCommunicatorFactoryInformationFactory.CreateComponent(communicatorConfiguration);
			var connectorId = factoryInformation.ConnectorId;
			var schema = factoryInformation.EntitySchema;
			var connectorName = factoryInformation.ConnectorName;
			var connectorGroup = factoryInformation.ConnectorGroup;
			// This factory does not use the repository factory itself; it only passes it to the
			// connector alongside the communicator settings.
			var contextFactory = factoryInformation.EntityRepositoryFactory;

			IMultiKeyedReadingWritingAndDeletingConnector connector = new MossUserProfileConnector(connectorId, schema, connectorName, connectorGroup, communicatorFactoryInformation, contextFactory);
			return connector;
		}
	}
}
