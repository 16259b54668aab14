namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// The configuration of one schema field.
    /// </summary>
    public class EntitySchemaFieldDefinitionConfiguration : IEntitySchemaFieldDefinitionConfiguration
    {
        /// <summary>Initializes a new instance of the <see cref="EntitySchemaFieldDefinitionConfiguration"/> class.</summary>
        public EntitySchemaFieldDefinitionConfiguration(string name, bool key, bool readOnly, bool required, string type)
            : this(name, key, readOnly, required, type, null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EntitySchemaFieldDefinitionConfiguration"/> class.</summary>
        public EntitySchemaFieldDefinitionConfiguration(string name, bool key, bool readOnly, bool required, string type, XElement extended)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (type == null) throw new ArgumentNullException("type");
            Name = name;
            Key = key;
            ReadOnly = readOnly;
            Required = required;
            Type = type;
            Extended = extended;
        }

        /// <inheritdoc />
        public string Name { get; private set; }

        /// <inheritdoc />
        public string Type { get; private set; }

        /// <inheritdoc />
        public bool Key { get; set; }

        /// <inheritdoc />
        public bool ReadOnly { get; set; }

        /// <inheritdoc />
        public bool Required { get; set; }

        /// <inheritdoc />
        public XElement Extended { get; private set; }
    }
}
