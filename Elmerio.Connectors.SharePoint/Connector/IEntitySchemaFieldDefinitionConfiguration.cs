namespace Elmerio.Product.IdentityBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// The configuration of one schema field.
    /// </summary>
    public interface IEntitySchemaFieldDefinitionConfiguration
    {
        /// <summary>Gets the field name.</summary>
        string Name { get; }

        /// <summary>Gets the value type name (string, int, long, dn ...).</summary>
        string Type { get; }

        /// <summary>Gets or sets a value indicating whether the field is part of the key.</summary>
        bool Key { get; set; }

        /// <summary>Gets or sets a value indicating whether the field is read-only.</summary>
        bool ReadOnly { get; set; }

        /// <summary>Gets or sets a value indicating whether the field must have a value.</summary>
        bool Required { get; set; }

        /// <summary>Gets the field's extended configuration, or null.</summary>
        XElement Extended { get; }
    }
}
