namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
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

    /// <summary>
    /// A schema configuration: the field configurations by name.
    /// </summary>
    public interface IEntitySchemaConfiguration : IDictionary<string, IEntitySchemaFieldDefinitionConfiguration>
    {
    }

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

    /// <summary>
    /// Builds schema field configurations from value types.
    /// </summary>
    public interface IEntitySchemaConfigurationUtility
    {
        /// <summary>A field configuration of the type, not key, writable and optional.</summary>
        IEntitySchemaFieldDefinitionConfiguration GenerateFieldDefinition(ZenmeDor.ValueType valueType, string name);
    }

    /// <summary>
    /// Provides a connector's schema, read from the connected system.
    /// </summary>
    public interface ISchemaProvider
    {
        /// <summary>The schema.</summary>
        IEntitySchemaConfiguration GetSchema(ISchemaProviderFactoryInformation factoryInformation);
    }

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

    /// <summary>
    /// A connector as the engine runs it.
    /// </summary>
    public interface IOperationalConnector
    {
        /// <summary>Gets the connector the factory made, under any decorators.</summary>
        IMultiKeyedConnector RootConnector { get; }
    }

    /// <summary>
    /// What a schema provider reads the schema with.
    /// </summary>
    public interface ISchemaProviderFactoryInformation
    {
        /// <summary>Gets the connector.</summary>
        IOperationalConnector OperationalConnector { get; }

        /// <summary>Gets the schema field builder.</summary>
        IEntitySchemaConfigurationUtility SchemaConfigurationUtility { get; }
    }
}
