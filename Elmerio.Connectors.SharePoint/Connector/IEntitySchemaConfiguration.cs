namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// A schema configuration: the field configurations by name.
    /// </summary>
    public interface IEntitySchemaConfiguration : IDictionary<string, IEntitySchemaFieldDefinitionConfiguration>
    {
    }
}
