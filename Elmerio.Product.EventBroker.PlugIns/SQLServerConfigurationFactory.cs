/*
 * Builds a SQLServerConfiguration from XML by finding the SQLServerChanges element, reading its
 * SQLServerQuery text and timeout attribute, and throwing a configuration exception when either
 * element is absent.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    public class SQLServerConfigurationFactory : SQLServerAttributeBase, IPlugInFactory<SQLServerConfiguration, XElement>
    {
        public SQLServerConfiguration CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            // Element searches only direct children, so SQLServerChanges must sit one level below
            // factoryInformation.
            var SQLServerElement = factoryInformation.Element(SQLServerRootElementName);

            if (SQLServerElement == null)
            {
                throw new ElmerioConfigurationException(string.Format(SQLPlugInResources.MissingConfigurationElementTemplate, SQLServerRootElementName));
            }

            var queryElement = SQLServerElement.Element(SQLServerQueryElementName);

            if (queryElement == null)
            {
                throw new ElmerioConfigurationException(string.Format(SQLPlugInResources.MissingConfigurationElementTemplate, SQLServerQueryElementName));
            }

            // Value joins all text inside the element, so the CDATA section the adapter writes
            // comes back as the plain query.
            var sqlQuery = queryElement.Value;
            var timeout = SQLServerElement.AttributeIntegerValue(SQLServerCommandTimeoutAttributeName, TimeoutDefault);

            // AgentId is not read here and keeps its default of Guid.Empty.
            return new SQLServerConfiguration { SQLQuery = sqlQuery, SQLTimeout = timeout };
        }

        private const int TimeoutDefault = 25;
    }
}
