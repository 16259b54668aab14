namespace Elmerio.Connectors
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// What an older-generation connector is made from.
    /// </summary>
    public interface IMultiKeyedConnectorFactoryInformation
    {
        /// <summary>Gets the connector id.</summary>
        Guid ConnectorId { get; }

        /// <summary>Gets the connector name.</summary>
        string ConnectorName { get; }

        /// <summary>Gets the entity schema.</summary>
        IEntitySchema EntitySchema { get; }

        /// <summary>Gets the connector group.</summary>
        IConnectorGroup ConnectorGroup { get; }

        /// <summary>Gets the connector's XML configuration.</summary>
        XElement XmlConfiguration { get; }

        /// <summary>Gets the Identity Broker's store of the connector's entities.</summary>
        IConnectorEntityPartitionContextFactory EntityRepositoryFactory { get; }
    }
}
