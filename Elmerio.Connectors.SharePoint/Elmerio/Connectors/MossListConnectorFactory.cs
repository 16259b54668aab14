/*
 * Builds a MossListConnector from a connector's XML configuration. The factory information must be
 * present, and its configuration must hold a communicator child element. That element is parsed
 * into communicator settings by a factory that is given the log writer. Those settings, together
 * with the id, schema, name and group, are passed to the new connector.
 */
namespace Elmerio.Connectors
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using Elmerio.Communicators;
	using ZenmeDor;
	using Elmerio.Repository;

	/// <summary>
	/// Factory for <see cref="MossListConnector"/> connector plugin.
	/// </summary>
	public class MossListConnectorFactory : IMultiKeyedConnectorFactory
	{
		/// <summary>
		/// Only a direct child of the connector configuration with this local name and no namespace
		/// matches.
		/// </summary>
		private static readonly XName CommunicatorElementName = "communicator";

		/// <summary>
		/// Create new <see cref="MossListConnector"/> from configuration. 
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
			// XElement.Element returns null when no such child exists, and that case is reported
			// as a SharePointConfigurationException naming the element.
			if (communicatorConfiguration == null)
			{
				throw new SharePointConfigurationException(string.Format("Configuration for SharePoint List connector is missing the <{0}> element.", CommunicatorElementName));
			}

			var moss2007ListCommunicatorFactoryInformationFactory = new Moss2007ListCommunicatorFactoryInformationFactory(factoryInformation.LogWriter);
			var communicatorFactoryInformation = moss2007ListCommunicatorFactoryInformationFactory.CreateComponent(communicatorConfiguration);
			var connectorId = factoryInformation.ConnectorId;
			var schema = factoryInformation.EntitySchema;
			var connectorName = factoryInformation.ConnectorName;
			var connectorGroup = factoryInformation.ConnectorGroup;

			// The connector receives the parsed communicator settings rather than the raw XML
			// element.
			IMultiKeyedReadingWritingAndDeletingConnector connector = new MossListConnector(connectorId, schema, connectorName, connectorGroup, communicatorFactoryInformation);
			return connector;
		}
	}
}
