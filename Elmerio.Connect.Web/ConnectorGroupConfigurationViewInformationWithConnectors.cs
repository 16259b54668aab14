using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains view information for a connector group configuration and all non-full configured connectors installed on the service.
    /// </summary>
    public class ConnectorGroupConfigurationViewInformationWithConnectors
    {

        /// <summary>
        /// Gets or sets the connector group configuration.
        /// </summary>
        public ConnectorGroupConfigurationViewInformation Configuration { get; set; }

        /// <summary>
        /// Gets or sets the connectors to manage the configuration for.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BasicConnectorInformation> Connectors { get; set; }
    }
}
