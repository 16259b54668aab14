/*
 * Builds a WSS3 user profile connector from connector factory information. It finds the
 * communicator child element in the XML configuration and turns it into communicator settings
 * through a separate information factory. It then passes those settings, with the id, schema,
 * name, group and repository factory, into a new WSS3Connector. A missing communicator element
 * throws SharePointConfigurationException before any settings are built.
 */
using System;
using System.Xml.Linq;

using Elmerio.Communicators;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connectors
{
    public class WSS3ConnectorFactory : IMultiKeyedConnectorFactory
    {
        /// <summary>
        /// This name has no namespace, so only an unqualified communicator element matches.
        /// </summary>
        private static readonly XName CommunicatorElementName = (XName)"communicator";

        public IMultiKeyedConnector CreateComponent(IMultiKeyedConnectorFactoryInformation factoryInformation)
        {
            if ((factoryInformation == null))
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var xml = factoryInformation.XmlConfiguration;
            // Element returns only the first direct child with this name; deeper or repeated
            // elements are ignored.
            var communicatorElement = xml.Element(CommunicatorElementName);
            if ((communicatorElement == null))
            {
                // The XName formats as its local name, so the message reads "<communicator>".
                throw new SharePointConfigurationException(
                    string.Format("Configuration for WSS User Profile connector is missing the <{0}> element.", CommunicatorElementName));
            }

            WSS3CommunicatorFactoryInformationFactory informationFactory = new WSS3CommunicatorFactoryInformationFactory();
            var communicatorFactoryInformation = informationFactory.CreateComponent(communicatorElement);

            var uniqueId = factoryInformation.ConnectorId;
            var schema = factoryInformation.EntitySchema;
            var name = factoryInformation.ConnectorName;
            var group = factoryInformation.ConnectorGroup;
            var contextFactory = factoryInformation.EntityRepositoryFactory;

            // Built as a reading, writing and deleting connector but returned through the broader
            // IMultiKeyedConnector.
            IMultiKeyedReadingWritingAndDeletingConnector connector = new WSS3Connector(uniqueId, schema, name, group, communicatorFactoryInformation, contextFactory);

            return connector;
        }
    }
}
