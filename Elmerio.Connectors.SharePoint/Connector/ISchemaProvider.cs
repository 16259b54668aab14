namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Provides a connector's schema, read from the connected system.
    /// </summary>
    public interface ISchemaProvider
    {
        /// <summary>The schema.</summary>
        IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation);
    }
}
