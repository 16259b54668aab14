/*
 * Holds one adapter entity in memory: its ids, DN, container, timestamps and a map from field name
 * to value. Field names compare case-insensitively, so "mail" and "Mail" are one field. SetValue
 * treats a null value or a multi-value with no values as a removal, so those never end up in the
 * map. Clone makes a new entity that shares the same value objects, while CopyFrom replaces this
 * entity's values and DN but keeps its ids, container and timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Value;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// An entity of an adapter: an id, a DN and values keyed by field name (ignoring case).
    /// </summary>
    public class AdapterEntity : EntityBase<AdapterEntityValueCollectionKey, AdapterEntity, IAdapterEntity>, IAdapterEntity
    {
        private readonly Dictionary<string, IValue> _Values = new Dictionary<string, IValue>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>Creates an entity created and changed now.</summary>
        public AdapterEntity()
        {
            // Both timestamps get the same instant, so a new entity's created and modified times
            // are equal.
            CreatedTime = ModifiedTime = DateTime.UtcNow;
        }

        /// <inheritdoc />
        public Guid EntityId { get; set; }

        /// <inheritdoc />
        public Guid PartitionId { get; set; }

        /// <inheritdoc />
        public DistinguishedName DN { get; set; }

        /// <inheritdoc />
        public DistinguishedName DistinguishedName
        {
            get { return DN; }
        }

        /// <inheritdoc />
        public string BaseDN
        {
            // Empty for a missing or root DN; otherwise it is the parent's text, so "CN=a,OU=b"
            // gives "OU=b".
            get { return DN == null || DN.IsRoot ? string.Empty : DN.GetParent().ToString(); }
        }

        /// <inheritdoc />
        public string RDN
        {
            get { return DN == null ? string.Empty : DN.RDN.ToString(); }
        }

        /// <inheritdoc />
        public string ContainerId { get; set; }

        /// <inheritdoc />
        public DateTime CreatedTime { get; set; }

        /// <inheritdoc />
        public DateTime ModifiedTime { get; set; }

        /// <inheritdoc />
        public IEnumerable<string> FieldNames
        {
            // Returns a copied list, so callers can change the entity while enumerating the names.
            get { return _Values.Keys.ToList(); }
        }

        /// <inheritdoc />
        public bool Contains(string fieldName)
        {
            return _Values.ContainsKey(fieldName);
        }

        /// <inheritdoc />
        public IValue GetValueEntry(string fieldName)
        {
            IValue value;
            // A field that is not present gives null rather than throwing.
            return _Values.TryGetValue(fieldName, out value) ? value : null;
        }

        /// <inheritdoc />
        public IEnumerable<IValue> GetMultiValues(string fieldName)
        {
            // The stored value, or null when the field is absent, is split into its single values
            // by MultiValueValuesAdapter.
            return new MultiValueValuesAdapter().Transform(GetValueEntry(fieldName));
        }

        /// <inheritdoc />
        public void SetValue(AdapterEntityValueCollectionKey key, IValue value)
        {
            if (key == null) throw new ArgumentNullException("key");
            var multi = value as IMultiValue;
            // Setting an empty multi-value deletes the field, so Contains returns false for it
            // afterwards.
            if (value == null || (multi != null && !multi.Values.Any())) _Values.Remove(key.ValueName);
            else _Values[key.ValueName] = value;
        }

        /// <inheritdoc />
        public void RemoveValue(string fieldName)
        {
            _Values.Remove(fieldName);
        }

        /// <inheritdoc />
        public IAdapterEntity Clone()
        {
            var clone = new AdapterEntity
            {
                EntityId = EntityId,
                PartitionId = PartitionId,
                DN = DN,
                ContainerId = ContainerId,
                CreatedTime = CreatedTime,
                ModifiedTime = ModifiedTime
            };
            // Value objects are assigned, not rebuilt, so the clone and the original hold the same
            // IValue instances.
            foreach (var pair in _Values) clone._Values[pair.Key] = pair.Value;
            return clone;
        }

        /// <summary>Takes every value and the DN of another entity.</summary>
        public void CopyFrom(IAdapterEntity other)
        {
            if (other == null) throw new ArgumentNullException("other");
            // Clearing first drops fields the other entity lacks, so afterwards this entity holds
            // exactly the other's field names.
            _Values.Clear();
            foreach (var field in other.FieldNames) _Values[field] = other.GetValueEntry(field);
            DN = other.DN;
        }
    }
}
