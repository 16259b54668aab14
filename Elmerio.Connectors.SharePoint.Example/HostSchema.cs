/*
 * Holds a fixed list of fields as the schema a connector is built with. Fields are looked up by
 * name with linear searches over that list. The schema key is the single field name given at
 * construction.
 */
namespace Elmerio.Connectors.SharePoint.Example
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

    /// <summary>An entity schema as the Identity Broker's schema engine would give it.</summary>
    public sealed class HostSchema : IEntitySchema
    {
        /// <summary>
        /// A list rather than a dictionary keeps the fields in the order given; duplicate names are
        /// not rejected, and lookups then find the first.
        /// </summary>
        private readonly List<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> _Fields = new List<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>>();

        public HostSchema(string key, params HostField[] fields)
        {
            _Fields.AddRange(fields.Select(field => new KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>(field.FieldName, field)));
            // The key string converts implicitly to a GroupedNameValueCollectionKey and is not
            // checked against the fields.
            SchemaKey = new MultiKey<GroupedNameValueCollectionKey>(new GroupedNameValueCollectionKey[] { key });
        }

        /// <summary>
        /// Every schema of this type reports the object class user.
        /// </summary>
        public string ObjectClass { get { return "user"; } }
        public IMultiKey<GroupedNameValueCollectionKey> SchemaKey { get; private set; }
        public IEnumerable<GroupedNameValueCollectionKey> Keys { get { return _Fields.Select(pair => pair.Key); } }
        public bool ContainsKey(GroupedNameValueCollectionKey fieldName) { return _Fields.Any(pair => pair.Key.Equals(fieldName)); }
        /// <summary>
        /// First throws InvalidOperationException when no field has the name.
        /// </summary>
        public IEntitySchemaFieldDefinition this[GroupedNameValueCollectionKey fieldName] { get { return _Fields.First(pair => pair.Key.Equals(fieldName)).Value; } }
        public bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinition fieldDefinition)
        {
            // The string converts implicitly to a key; checking ContainsKey first keeps the
            // indexer from throwing, and a missing name yields null and false.
            fieldDefinition = ContainsKey(fieldName) ? this[fieldName] : null;
            return fieldDefinition != null;
        }

        public IEnumerator<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> GetEnumerator() { return _Fields.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
