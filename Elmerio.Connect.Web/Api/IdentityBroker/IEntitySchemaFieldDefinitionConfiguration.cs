namespace Elmerio.Product.IdentityBroker
{
    using System;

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
}
