using System;
using System.Xml.Linq;
using Elmerio.Communicators;
using Elmerio.Extensions;
using ZenmeDor;
using Elmerio.Repository;

namespace Elmerio.Connectors {
    /// <summary>
    /// A factory used to create the SharePoint ConnectorFactories
    /// </summary>
    public abstract class SharePoint2010ConnectorFactoryBase : IMultiKeyedConnectorFactory {


        /// <summary>
        /// These attributes are read from the communicator element of the connector's
        /// configuration. Any missing optional attribute falls back to the default.
        /// </summary>
        private static readonly XName CommunicatorElementName = "communicator";
        private static readonly XName BulkPageSizeAttributeName = "bulkPageSize";
        private static readonly XName MaxItemsInObjectGraphAttributeName = "maxItemsInObjectGraph";
        private const int DefaultPageSize = 500;
        /// <summary>
        /// This is the default cap passed through to the connector. It applies when the
        /// configuration does not set maxItemsInObjectGraph.
        /// </summary>
        private const int DefaultMaxItemsInObjectGraph = 65536000;
        private const string ReplaceWideAmpersandsAttributeName = "replaceWideAmpersands";


        /// <summary><see cref="IMultiKeyedConnectorFactory.CreateComponent"/></summary>
        public IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation) {

            if (factoryInformation == null) {
                throw new ArgumentNullException("factoryInformation");
            }

            GenericWCFCredentialsCommunicatorInformationFactory communicatorInformationFactory = new GenericWCFCredentialsCommunicatorInformationFactory();

            // The communicator element is required. Without it, no credentials or communicator
            // settings can be built, so the method fails with a configuration exception rather
            // than returning a connector.
            XElement communiatorElement = factoryInformation.XmlConfiguration.Element(CommunicatorElementName);

            if (communiatorElement == null) {
                throw new SharePointConfigurationException(
                    String.Format(SharePointResources.MissingConfigurationElementTemplate,
                        CommunicatorElementName));
            }

            // The credentials information is created only after the element is known to exist, so
            // the information factory never sees a null element.
            IGenericWCFCredentialsCommunicatorInformation communicatorInformation =
                communicatorInformationFactory.CreateComponent(communiatorElement);

            Guid connectorId = factoryInformation.ConnectorId;
            IEntitySchema schema = factoryInformation.EntitySchema;
            string name = factoryInformation.ConnectorName;
            IConnectorGroup connectorGroup = factoryInformation.ConnectorGroup;
            IConnectorEntityPartitionContextFactory contextFactory = factoryInformation.EntityRepositoryFactory;
            // If bulkPageSize is absent, pages default to 500 items.
            int pageSize = communiatorElement.AttributeIntegerValue(BulkPageSizeAttributeName, DefaultPageSize);
            int maxItemsInObjectGraph = communiatorElement.AttributeIntegerValue(MaxItemsInObjectGraphAttributeName, DefaultMaxItemsInObjectGraph);
            // Wide-ampersand replacement is on unless the configuration sets replaceWideAmpersands
            // explicitly.
            bool replaceWideAmpersands = communiatorElement.AttributeBooleanValue(ReplaceWideAmpersandsAttributeName, true);

            // Subclasses get the raw communicator element as well, so they can read their own
            // extra attributes without a second lookup.
            return CreateConnector(communiatorElement, communicatorInformation, connectorId, schema, name, connectorGroup, contextFactory, pageSize, maxItemsInObjectGraph, replaceWideAmpersands);
        }

        /// <summary>
        /// Must create an instance of the required Connector type
        /// </summary>
        /// <param name="communicatorElement">The configuration element for the communicator</param>
        /// <param name="communicatorInformation">The place we can find the <see cref="IGenericWCFCredentialsCommunicatorInformation"/></param>
        /// <param name="connectorId">The unique id of the <see cref="IConnector"/></param>
        /// <param name="schema">The connector <see cref="IEntitySchema"/></param>
        /// <param name="name">The unified name of the connector</param>
        /// <param name="connectorGroup">The connector group this <see cref="IConnector"/> is loaded inside</param>
        /// <param name="contextFactory">The <see cref="IConnectorEntityPartitionContextFactory"/></param>
        /// <param name="pageSize">The size of the page when querying sharepoint</param>
        /// <param name="maxItemsInObjectGraph">The maximum number of items in the object graph</param>
        /// <param name="replaceWideAmpersands">Defines whether wide ampersands should be replaced with standard ampersands when updating users</param>
        /// <returns>A new instance of an <see cref="IMultiKeyedConnector"/> that uses the factory's other elements.</returns>
        protected abstract IMultiKeyedConnector CreateConnector(XElement communicatorElement, IGenericWCFCredentialsCommunicatorInformation communicatorInformation, Guid connectorId, IEntitySchema schema, string name, IConnectorGroup connectorGroup, IConnectorEntityPartitionContextFactory contextFactory, int pageSize, int maxItemsInObjectGraph, bool replaceWideAmpersands);
    }





}
