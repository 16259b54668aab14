namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Names a schema provider.
    /// </summary>
    public interface ISchemaProviderDescription
    {
        /// <summary>Gets the display name.</summary>
        string Name { get; }

        /// <summary>Gets the name configuration selects the provider by.</summary>
        string FactoryName { get; }
    }
}
