namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The schema configuration of a partition (adapter, connector or locker): its fields by id and the ids of its fields by name.
    /// </summary>
    public interface IEntitySchemaConfiguration
    {
        /// <summary>Gets the LDAP object class.</summary>
        string ObjectClass { get; }

        /// <summary>Gets the ids of the fields by name.</summary>
        IDictionary<GroupedNameValueCollectionKey, Guid> KeyIds { get; }

        /// <summary>Gets the fields by id.</summary>
        IDictionary<Guid, IEntitySchemaFieldDefinitionConfiguration> Configurations { get; }

        /// <summary>Gets the errors of the schema.</summary>
        IEnumerable<string> Errors { get; }

        /// <summary>Gets the fields that are part of the key.</summary>
        IEnumerable<IEntitySchemaFieldDefinitionConfiguration> KeyFields { get; }

        /// <summary>
        /// Gets the names of all the fields.
        /// </summary>
        IEnumerable<GroupedNameValueCollectionKey> GroupedKeys { get; }

        /// <summary>
        /// Gets the definition of a field by its id.
        /// </summary>
        IEntitySchemaFieldDefinitionConfiguration this[Guid id] { get; }

        /// <summary>
        /// Gets the definition of a field by its name.
        /// </summary>
        bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinitionConfiguration configuration);
    }
}
