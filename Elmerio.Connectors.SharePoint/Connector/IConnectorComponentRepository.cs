namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// What the connector engine keeps for one connector factory: its schema providers, its agent
    /// retrievals and the schema fields every connector of it has.
    /// </summary>
    public interface IConnectorComponentRepository
    {
        /// <summary>Gets or sets the fields every connector of the factory has, or null.</summary>
        IEntitySchemaConfiguration FixedSchema { get; set; }

        /// <summary>Adds a schema provider.</summary>
        void AddSchemaProvider(ISchemaProvider schemaProvider);

        /// <summary>Adds an agent retrieval.</summary>
        void AddAgentRetrieval(IConnectorAgentRetrieval agentRetrieval);
    }
}
