namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    using ZenmeDor;

    /// <summary>
    /// An entity: its values by field.
    /// </summary>
    public interface IEntity : IEnumerable<KeyValuePair<GroupedNameValueCollectionKey, IValue>>, IEntityBase<GroupedNameValueCollectionKey, IEntity>
    {
        /// <summary>Whether the entity has a value for the field.</summary>
        bool Contains(GroupedNameValueCollectionKey fieldName);

        /// <summary>The value of the field; throws when the entity has none.</summary>
        TValue GetValue<TValue>(GroupedNameValueCollectionKey fieldName) where TValue : IValue;

        /// <summary>The plain value of the field with the given value name, or null.</summary>
        object FieldValue(string valueName);

        /// <summary>The plain value of the field with the given value name, as the given type.</summary>
        T FieldValue<T>(string valueName);

        /// <summary>Information kept with the entity under the key, or null.</summary>
        object GetDynamicProperty(GroupedNameValueCollectionKey key);
    }
}
