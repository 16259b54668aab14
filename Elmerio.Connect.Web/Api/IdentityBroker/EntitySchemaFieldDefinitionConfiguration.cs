namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract EntitySchemaFieldDefinitionConfiguration, as the web clients send and receive it.
    /// </summary>
    public class EntitySchemaFieldDefinitionConfiguration : IEntitySchemaFieldDefinitionConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySchemaFieldDefinitionConfiguration"/> class (deserialization).
        /// </summary>
        public EntitySchemaFieldDefinitionConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntitySchemaFieldDefinitionConfiguration"/> class.
        /// </summary>
        public EntitySchemaFieldDefinitionConfiguration(GroupedNameValueCollectionKey fieldName, bool key, bool readOnly, bool required, string validatorFactoryName)
        {
            Id = Guid.NewGuid();
            FieldName = fieldName;
            Key = key;
            ReadOnly = readOnly;
            Required = required;
            ValidatorFactoryName = validatorFactoryName;
        }

        /// <summary>Gets or sets the field id.</summary>
        public Guid Id { get; set; }

        /// <summary>Gets or sets the field name.</summary>
        public GroupedNameValueCollectionKey FieldName { get; set; }

        /// <summary>Gets or sets a value indicating whether the field is part of the key.</summary>
        public bool Key { get; set; }

        /// <summary>Gets or sets a value indicating whether the field is read only.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Gets or sets a value indicating whether the field is required.</summary>
        public bool Required { get; set; }

        /// <summary>Gets or sets the name of the field's validator factory.</summary>
        public string ValidatorFactoryName { get; set; }

        /// <summary>Gets or sets the validator settings.</summary>
        public EntitySchemaFieldValidatorInformation ValidatorInformation { get; set; }
    }
}
