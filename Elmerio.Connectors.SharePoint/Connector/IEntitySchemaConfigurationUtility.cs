namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Builds schema field configurations from value types.
    /// </summary>
    public interface IEntitySchemaConfigurationUtility
    {
        /// <summary>A field configuration of the type, not key, writable and optional.</summary>
        IEntitySchemaFieldDefinitionConfiguration GenerateFieldDefinition(ZenmeDor.ValueType valueType, string name);
    }
}
