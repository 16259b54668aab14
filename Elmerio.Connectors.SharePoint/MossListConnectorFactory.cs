/*
 * Registers the SharePoint list connector under a fixed name with display resources. It builds
 * each connector from the factory information: the extended configuration is parsed into list
 * settings, and the agent GUID is taken from the entry keyed "MOSS2007".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using Elmerio.Communicators;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
	public class MossListConnectorFactory : IMultiKeyedConnectorFactory
	{
		/// <summary>
		/// Returned by Name; identifies this connector type.
		/// </summary>
		public const string MossListConnectorFactoryName = @"Elmerio.Connectors.SharePoint.List";

		public IMultiKeyedConnector CreateComponent(
			IMultiKeyedConnectorFactoryInformation factoryInformation)
		{
			if (factoryInformation == null)
				throw new ArgumentNullException("factoryInformation");

			XElement extendedConfigurationElement = factoryInformation.ExtendedConfiguration;
			IMoss2007ListConnectorInformation connectorInformation = _InformationFactory.CreateComponent(extendedConfigurationElement);

			// The agent must be registered under exactly this key in the factory information.
			Guid agentGuid = factoryInformation.Agents["MOSS2007"];

			var connector = new MossListConnector(
				factoryInformation.Schema,
				connectorInformation,
				factoryInformation.AgentRepository,
				agentGuid);

			return connector;
		}

		/// <summary>
		/// Created once per factory and reused to parse each connector's configuration.
		/// </summary>
		private readonly Moss2007ListConnectorInformationFactory _InformationFactory;

		public MossListConnectorFactory()
		{
			_InformationFactory = new Moss2007ListConnectorInformationFactory();
		}

		public string Name
		{
			get { return MossListConnectorFactoryName; }
		}

		public string DisplayName
		{
			get { return SharePointResources.MossListConnectorDisplayName; }
		}

		public string Description
		{
			get { return SharePointResources.MossListConnectorDescription; }
		}

		public Image DefaultImage
		{
			get { return SharePointResources.Moss2007Logo; }
		}
	}
}
