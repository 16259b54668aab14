namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// What a connector is made from.
    /// </summary>
    public interface IMultiKeyedConnectorFactoryInformation
    {
        /// <summary>Gets the connector id.</summary>
        Guid ConnectorId { get; }

        /// <summary>Gets the connector's display name.</summary>
        string DisplayName { get; }

        /// <summary>Gets the entity schema.</summary>
        IEntitySchema Schema { get; }

        /// <summary>Gets the connector's own configuration.</summary>
        XElement ExtendedConfiguration { get; }

        /// <summary>Gets the agents the connector uses, by the name the connector knows them under.</summary>
        IDictionary<string, Guid> Agents { get; }

        /// <summary>Gets the agents.</summary>
        IAgentRepository AgentRepository { get; }

        /// <summary>Gets the Identity Broker's store of the connector's entities.</summary>
        IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get; }

        /// <summary>Gets the schema field builder.</summary>
        IEntitySchemaConfigurationUtility SchemaConfigurationUtility { get; }
    }
}
