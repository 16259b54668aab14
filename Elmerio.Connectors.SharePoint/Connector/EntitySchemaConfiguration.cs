namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A schema configuration: the field configurations by name.
    /// </summary>
    public class EntitySchemaConfiguration : Dictionary<string, IEntitySchemaFieldDefinitionConfiguration>, IEntitySchemaConfiguration
    {
        /// <summary>Initializes a new, empty instance of the <see cref="EntitySchemaConfiguration"/> class.</summary>
        public EntitySchemaConfiguration()
            : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EntitySchemaConfiguration"/> class with the fields by name.</summary>
        public EntitySchemaConfiguration(IEnumerable<IEntitySchemaFieldDefinitionConfiguration> fields)
            : this()
        {
            if (fields == null) throw new ArgumentNullException("fields");
            foreach (var field in fields)
            {
                Add(field.Name, field);
            }
        }
    }
}
