namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// One field of a schema.
    /// </summary>
    public interface IEntitySchemaFieldDefinitionConfiguration
    {
        /// <summary>Gets the field id.</summary>
        Guid Id { get; }

        /// <summary>Gets the field name.</summary>
        GroupedNameValueCollectionKey FieldName { get; }

        /// <summary>Gets a value indicating whether the field is part of the key.</summary>
        bool Key { get; }

        /// <summary>Gets a value indicating whether the field is read only.</summary>
        bool ReadOnly { get; }

        /// <summary>Gets a value indicating whether the field is required.</summary>
        bool Required { get; }

        /// <summary>Gets the name of the field's validator factory.</summary>
        string ValidatorFactoryName { get; }
    }

    /// <summary>
    /// A schema read from the API (<see cref="RemotingEntitySchemaConfiguration"/>).
    /// </summary>
    public class EntitySchemaConfiguration : IEntitySchemaConfiguration
    {
        /// <summary>
        /// Gets a schema with no fields.
        /// </summary>
        public static EntitySchemaConfiguration Empty()
        {
            return new EntitySchemaConfiguration();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySchemaConfiguration"/> class with no fields.
        /// </summary>
        public EntitySchemaConfiguration()
            : this(null, new Dictionary<GroupedNameValueCollectionKey, Guid>(), new KeyValuePair<Guid, IEntitySchemaFieldDefinitionConfiguration>[0], null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySchemaConfiguration"/> class.
        /// </summary>
        public EntitySchemaConfiguration(string objectClass, IDictionary<GroupedNameValueCollectionKey, Guid> keyIds,
            IEnumerable<KeyValuePair<Guid, IEntitySchemaFieldDefinitionConfiguration>> configurations, IEnumerable<string> errors)
        {
            if (keyIds == null)
            {
                throw new ArgumentNullException("keyIds");
            }

            if (configurations == null)
            {
                throw new ArgumentNullException("configurations");
            }

            ObjectClass = objectClass;
            KeyIds = new Dictionary<GroupedNameValueCollectionKey, Guid>(keyIds);
            Configurations = configurations.ToDictionary(pair => pair.Key, pair => pair.Value);
            Errors = errors == null ? new string[0] : errors.ToArray();
        }

        /// <inheritdoc/>
        public string ObjectClass { get; private set; }

        /// <inheritdoc/>
        public IDictionary<GroupedNameValueCollectionKey, Guid> KeyIds { get; private set; }

        /// <inheritdoc/>
        public IDictionary<Guid, IEntitySchemaFieldDefinitionConfiguration> Configurations { get; private set; }

        /// <inheritdoc/>
        public IEnumerable<string> Errors { get; set; }

        /// <inheritdoc/>
        public IEnumerable<IEntitySchemaFieldDefinitionConfiguration> KeyFields
        {
            get { return Configurations.Values.Where(definition => definition.Key).ToArray(); }
        }

        /// <inheritdoc/>
        public IEnumerable<GroupedNameValueCollectionKey> GroupedKeys
        {
            get { return Configurations.Values.Select(definition => definition.FieldName).ToArray(); }
        }

        /// <summary>
        /// Gets the definition of a field by its id.
        /// </summary>
        public IEntitySchemaFieldDefinitionConfiguration this[Guid id]
        {
            get { return Configurations[id]; }
        }

        /// <summary>
        /// Gets the definition of a field by its name.
        /// </summary>
        public bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinitionConfiguration configuration)
        {
            configuration = Configurations.Values.FirstOrDefault(definition => definition.FieldName != null && definition.FieldName.ToString() == fieldName);
            return configuration != null;
        }
    }

    /// <summary>
    /// The settings of a field's validator (API data contract): value range, length and value count.
    /// </summary>
    public class EntitySchemaFieldValidatorInformation
    {
        /// <summary>Gets or sets the least value (invariant text).</summary>
        public string MinValue { get; set; }

        /// <summary>Gets or sets the greatest value (invariant text).</summary>
        public string MaxValue { get; set; }

        /// <summary>Gets or sets the greatest length.</summary>
        public int? MaxLength { get; set; }

        /// <summary>Gets or sets the least number of values.</summary>
        public int? MinCount { get; set; }

        /// <summary>Gets or sets the greatest number of values.</summary>
        public int? MaxCount { get; set; }
    }

    /// <summary>
    /// Reads a field's validator settings from its extended configuration (elements or attributes
    /// named after the settings).
    /// </summary>
    public class EntitySchemaFieldValidatorInformationFactory
    {
        /// <summary>
        /// Reads the validator settings; a missing configuration gives empty settings.
        /// </summary>
        public EntitySchemaFieldValidatorInformation CreateComponent(XElement extendedConfiguration)
        {
            var information = new EntitySchemaFieldValidatorInformation();
            if (extendedConfiguration == null)
            {
                return information;
            }

            information.MinValue = Read(extendedConfiguration, "MinValue");
            information.MaxValue = Read(extendedConfiguration, "MaxValue");
            information.MaxLength = ReadInteger(extendedConfiguration, "MaxLength");
            information.MinCount = ReadInteger(extendedConfiguration, "MinCount");
            information.MaxCount = ReadInteger(extendedConfiguration, "MaxCount");
            return information;
        }

        private static string Read(XElement configuration, string name)
        {
            var element = configuration.Descendants().FirstOrDefault(descendant => descendant.Name.LocalName == name);
            if (element != null)
            {
                return element.Value;
            }

            var attribute = configuration.DescendantsAndSelf().Attributes().FirstOrDefault(candidate => candidate.Name.LocalName == name);
            return attribute == null ? null : attribute.Value;
        }

        private static int? ReadInteger(XElement configuration, string name)
        {
            int value;
            return int.TryParse(Read(configuration, name), out value) ? value : (int?)null;
        }
    }
    /// <summary>
    /// Writes a field's validator settings as its extended configuration (the form
    /// <see cref="EntitySchemaFieldValidatorInformationFactory"/> reads).
    /// </summary>
    public class EntitySchemaFieldValidatorInformationAdapter
    {
        /// <summary>
        /// Writes the validator settings; settings not given are left out.
        /// </summary>
        public XElement Transform(EntitySchemaFieldValidatorInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            var configuration = new XElement("ValidatorConfiguration");
            Write(configuration, "MinValue", sourceValue.MinValue);
            Write(configuration, "MaxValue", sourceValue.MaxValue);
            Write(configuration, "MaxLength", sourceValue.MaxLength);
            Write(configuration, "MinCount", sourceValue.MinCount);
            Write(configuration, "MaxCount", sourceValue.MaxCount);
            return configuration;
        }

        private static void Write(XElement configuration, string name, object value)
        {
            if (value != null)
            {
                configuration.Add(new XElement(name, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
            }
        }
    }
}
