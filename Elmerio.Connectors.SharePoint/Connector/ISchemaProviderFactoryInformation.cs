namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// What a schema provider reads the schema with.
    /// </summary>
    public interface ISchemaProviderFactoryInformation
    {
        /// <summary>Gets the connector.</summary>
        IOperationalConnector OperationalConnector { get; }

        /// <summary>Gets the schema field builder.</summary>
        IEntitySchemaConfigurationUtility SchemaConfigurationUtility { get; }
    }
}
