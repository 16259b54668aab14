namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// How the schema of a schema provider merges with the schema of a connector.
    /// </summary>
    public class SchemaConfigurationMergeResult
    {
        /// <summary>Gets or sets the provider's fields the connector does not have.</summary>
        public ObservableCollection<EntitySchemaFieldDefinitionConfiguration> NewFieldConfigurations { get; set; }

        /// <summary>Gets or sets the fields both have.</summary>
        public ObservableCollection<EntitySchemaFieldDefinitionConfiguration> IntersectionFieldConfigurations { get; set; }

        /// <summary>Gets or sets the connector's fields the provider does not have.</summary>
        public ObservableCollection<EntitySchemaFieldDefinitionConfiguration> ExistingFieldConfigurations { get; set; }
    }
}
