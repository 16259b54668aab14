/*
 * Holds a schema field's configuration, an id and whether the field is required, both set once in
 * the constructor.
 */
using System;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Entity.Schema.Interfaces
{
    /// <summary>The configuration of a schema field.</summary>
    public class EntitySchemaFieldConfiguration : IEntitySchemaFieldConfiguration
    {
        /// <summary>Creates the configuration.</summary>
        public EntitySchemaFieldConfiguration(Guid id, bool required)
        {
            Id = id;
            Required = required;
        }

        /// <inheritdoc />
        public Guid Id { get; private set; }

        /// <inheritdoc />
        public bool Required { get; private set; }
    }
}
