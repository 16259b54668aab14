/*
 * Presents an adapter entity to the filters. objectClass is built from "top" and the object class
 * of the adapter whose configuration id equals the entity's PartitionId; entryUUID and
 * distinguishedName come from the entity's id and DN; any other name is read from the entity's
 * values, and a missing one gives nothing. Whether an attribute is numeric comes from the schema
 * type map passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>Attribute values of an adapter entity.</summary>
    public class EntityFilterItem : IFilterItem
    {
        private readonly IAdapterEntity _Entity;
        private readonly IDictionary<string, ZenmeDor.ValueType> _Types;
        private readonly IAdapterEngine _AdapterEngine;

        /// <summary>Creates the item.</summary>
        public EntityFilterItem(IAdapterEntity entity, IDictionary<string, ZenmeDor.ValueType> types, IAdapterEngine adapterEngine)
        {
            _Entity = entity;
            _Types = types;
            _AdapterEngine = adapterEngine;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetValues(string attribute)
        {
            if (string.Equals(attribute, "objectClass", StringComparison.OrdinalIgnoreCase))
            {
                var values = new List<string> { "top" };
                // Every objectClass lookup scans all adapters. With no engine, or no adapter for
                // the partition, the values are just "top".
                var adapter = _AdapterEngine == null ? null : _AdapterEngine.AdapterRepository.GetAdapters().FirstOrDefault(a => a.Configuration.Id == _Entity.PartitionId);
                if (adapter != null) values.Add(adapter.Adapter.ObjectClass);
                return values;
            }
            if (string.Equals(attribute, "entryUUID", StringComparison.OrdinalIgnoreCase)) return new[] { _Entity.EntityId.ToString() };
            if (string.Equals(attribute, "distinguishedName", StringComparison.OrdinalIgnoreCase)) return new[] { _Entity.DN.ToString() };
            // Checking first means a missing attribute gives an empty set instead of reading a
            // value entry that is not there.
            if (!_Entity.Contains(attribute)) return Enumerable.Empty<string>();
            return MultiValueValuesAdapter.ToStrings(_Entity.GetValueEntry(attribute));
        }

        /// <inheritdoc />
        public bool IsNumeric(string attribute)
        {
            ZenmeDor.ValueType type;
            // Only Integer and Long count as numeric; the lookup follows the map's comparer, which
            // ApplyFilter makes case-insensitive.
            return _Types.TryGetValue(attribute, out type) && (type == ZenmeDor.ValueType.Integer || type == ZenmeDor.ValueType.Long);
        }
    }
}
