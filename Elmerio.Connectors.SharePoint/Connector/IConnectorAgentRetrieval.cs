namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Reads the agents an older connector configuration held inline, for the upgrade to agents.
    /// </summary>
    public interface IConnectorAgentRetrieval
    {
        /// <summary>The agent configurations, by the name the connector knows them under; empty when there are none.</summary>
        IDictionary<string, IAgentConfiguration> GetAgents(XElement extendedConfiguration);
    }
}
