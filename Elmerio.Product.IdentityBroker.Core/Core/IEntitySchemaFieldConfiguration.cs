using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The configuration of one schema field.</summary>
    public interface IEntitySchemaFieldConfiguration
    {
        /// <summary>The field id.</summary>
        Guid Id { get; }

        /// <summary>Whether the field must have a value.</summary>
        bool Required { get; }
    }
}
