/*
 * Describes an adapter's entities: an object class and an ordered list of field definitions, each
 * keyed by its FieldName. The schema key is the given key fields or, by default, the first field
 * alone. Every lookup scans the list: the indexer and ContainsKey use the key's own Equals, while
 * TryGetValue matches names case-insensitively. Enumerating yields the fields in declaration
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker.Entity
{
    /// <summary>The schema of an adapter's entities.</summary>
    public class EntitySchema : IEntitySchema
    {
        /// <summary>
        /// A list keeps the declared order and allows repeated names, which a dictionary would
        /// reject.
        /// </summary>
        private readonly List<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> _Fields;

        /// <summary>Creates the schema.</summary>
        public EntitySchema(string objectClass, IEnumerable<IEntitySchemaFieldDefinition> fields)
            : this(objectClass, fields, null)
        {
        }

        /// <summary>Creates the schema whose entities are identified by the given key fields (by default its first field).</summary>
        public EntitySchema(string objectClass, IEnumerable<IEntitySchemaFieldDefinition> fields, IEnumerable<GroupedNameValueCollectionKey> keyFields)
        {
            ObjectClass = objectClass;
            // The fields are read once here, so later changes to the passed sequence do not reach
            // the schema.
            _Fields = fields.Select(field => new KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>(field.FieldName, field)).ToList();
            // With fields uid and cn and no key fields given, the key is uid alone; with no fields
            // at all it is empty.
            SchemaKey = new MultiKey<GroupedNameValueCollectionKey>(keyFields ?? _Fields.Take(1).Select(field => field.Key));
        }

        /// <inheritdoc />
        public IMultiKey<GroupedNameValueCollectionKey> SchemaKey { get; private set; }

        /// <inheritdoc />
        public IEnumerable<GroupedNameValueCollectionKey> Keys
        {
            get { return _Fields.Select(pair => pair.Key); }
        }

        /// <inheritdoc />
        public bool ContainsKey(GroupedNameValueCollectionKey key)
        {
            return _Fields.Any(field => field.Key.Equals(key));
        }

        /// <inheritdoc />
        public IEntitySchemaFieldDefinition this[GroupedNameValueCollectionKey key]
        {
            get
            {
                foreach (var pair in _Fields)
                {
                    // When names repeat, the first matching field wins.
                    if (pair.Key.Equals(key)) return pair.Value;
                }
                // A missing key throws KeyNotFoundException, whose message is the key's invariant
                // text.
                throw new KeyNotFoundException(Convert.ToString(key, CultureInfo.InvariantCulture));
            }
        }

        /// <inheritdoc />
        public string ObjectClass { get; private set; }

        /// <inheritdoc />
        public bool TryGetValue(string fieldName, out IEntitySchemaFieldDefinition fieldDefinition)
        {
            // The first field whose name matches case-insensitively is returned; when none
            // matches, the result is false and a null definition.
            fieldDefinition = _Fields.Where(field => string.Equals(field.Key.ValueName, fieldName, StringComparison.InvariantCultureIgnoreCase)).Select(field => field.Value).FirstOrDefault();
            return fieldDefinition != null;
        }

        /// <inheritdoc />
        public IEnumerator<KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition>> GetEnumerator()
        {
            return _Fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
