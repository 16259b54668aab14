namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    using ZenmeDor;

    /// <summary>
    /// An entity as a connector reads and writes it: its values, and its key.
    /// </summary>
    public interface IConnectorEntity : IEntity, IEntityBase<GroupedNameValueCollectionKey, IConnectorEntity>
    {
        /// <summary>The key of the entity.</summary>
        MultiKeyValue<GroupedNameValueCollectionKey> Key { get; }

        /// <summary>The length of the entity's image resource, when it has one.</summary>
        int? ImageResourceLength { get; }

        /// <summary>The value of the field, or null; setting it adds or replaces the value.</summary>
        IValue this[GroupedNameValueCollectionKey fieldName] { get; set; }

        /// <summary>Whether the entity has a value for the field.</summary>
        bool ContainsKey(GroupedNameValueCollectionKey fieldName);

        /// <summary>Adds or replaces the value of the field.</summary>
        void SetValue(GroupedNameValueCollectionKey fieldName, IValue value);

        /// <summary>Removes the value of the field; false when it had none.</summary>
        bool Remove(GroupedNameValueCollectionKey fieldName);

        /// <summary>The value of the field, or null when the entity has none.</summary>
        TValue GetValueOrDefault<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue;

        /// <summary>The value of the field, or null when the entity has none.</summary>
        IValue GetValueEntry(GroupedNameValueCollectionKey fieldName);

        /// <summary>The values of a multi-valued field; throws when the entity has none.</summary>
        IEnumerable<IValue> GetMultiValues(GroupedNameValueCollectionKey fieldName);

        /// <summary>The values of a multi-valued field, or null when the entity has none.</summary>
        IEnumerable<IValue> GetMultiValuesOrDefault(GroupedNameValueCollectionKey fieldName);

        /// <summary>The key made of the values of the given key fields.</summary>
        MultiKeyValue<GroupedNameValueCollectionKey> GetMultiKeyValue(IMultiKey<GroupedNameValueCollectionKey> key);

        /// <summary>The value a key field had before this run changed it, or the default.</summary>
        TValue KeyOriginalValue<TKey, TValue>(AdapterEntityValueCollectionKey keyField);

        /// <summary>Keeps information with the entity under the key.</summary>
        void SetInformation(GroupedNameValueCollectionKey key, object value);

        /// <summary>Adds the values of another entity, replacing those of the same fields.</summary>
        void Add(IEntity other);
    }
}
