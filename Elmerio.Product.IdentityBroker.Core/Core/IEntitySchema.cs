using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The schema of an adapter's entities, keyed by field.</summary>
    public interface IEntitySchema : IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>>
    {
        /// <summary>The object class.</summary>
        string ObjectClass { get; }

        /// <summary>The definition of a field, by name ignoring case.</summary>
        bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinition fieldDefinition);

        /// <summary>Whether the schema has the field.</summary>
        bool ContainsKey(GroupedNameValueCollectionKey key);

        /// <summary>The definition of a field; throws when the schema lacks it.</summary>
        IEntitySchemaFieldDefinition this[GroupedNameValueCollectionKey key] { get; }

        /// <summary>The names of the fields.</summary>
        IEnumerable<GroupedNameValueCollectionKey> Keys { get; }

        /// <summary>The fields whose values together identify an entity.</summary>
        IMultiKey<GroupedNameValueCollectionKey> SchemaKey { get; }
    }
}
