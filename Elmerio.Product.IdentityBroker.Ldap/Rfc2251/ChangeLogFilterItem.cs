/*
 * Presents a change log item to the filters as attribute values. Names are matched after
 * lowercasing, and a name not handled here gives no values, so a filter on it never matches. Only
 * changeNumber is numeric, so ordering filters compare change numbers as numbers and everything
 * else as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>Attribute values of a change log item.</summary>
    public class ChangeLogFilterItem : IFilterItem
    {
        private readonly IChangeLogItem _Item;

        /// <summary>Creates the item.</summary>
        public ChangeLogFilterItem(IChangeLogItem item)
        {
            _Item = item;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetValues(string attribute)
        {
            // A null name is treated as empty and falls to the default, giving no values.
            switch ((attribute ?? string.Empty).ToLowerInvariant())
            {
                case "objectclass": return new[] { "top", "changeLogEntry" };
                case "changenumber": return new[] { _Item.ChangeLogKey.ToString(CultureInfo.InvariantCulture) };
                case "targetdn":
                // Both names answer with the same target DN.
                case "reqdn": return new[] { _Item.TargetDistinguishedName.ToString() };
                // The change type enum name is lowercased, so a filter value must match that text,
                // ignoring case in the comparison.
                case "changetype": return new[] { _Item.ChangeType.ToString().ToLowerInvariant() };
                case "partition": return GetPartitions();
                default: return Enumerable.Empty<string>();
            }
        }

        /// <inheritdoc />
        public bool IsNumeric(string attribute)
        {
            return string.Equals(attribute, "changeNumber", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The partitions a change falls in: its target DN and each container above it.</summary>
        private IEnumerable<string> GetPartitions()
        {
            var partitions = new List<string>();
            // Walks up from the target DN, adding each name until the parent is null or the root;
            // given cn=a,ou=b whose parent ou=b sits under the root, this yields "cn=a,ou=b" then
            // "ou=b".
            for (ZenmeDor.IO.IDistinguishedName dn = _Item.TargetDistinguishedName; dn != null && !dn.IsRoot; dn = dn.GetParent())
            {
                partitions.Add(dn.ToString());
            }
            return partitions;
        }
    }
}
