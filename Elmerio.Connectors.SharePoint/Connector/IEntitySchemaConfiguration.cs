namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// A schema configuration: the field configurations by name.
    /// </summary>
    public interface IEntitySchemaConfiguration : IDictionary<string, IEntitySchemaFieldDefinitionConfiguration>
    {
    }
}
