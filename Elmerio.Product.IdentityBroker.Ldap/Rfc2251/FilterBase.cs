/*
 * Base of the filter tree that FilterDecoder builds. Each node implements Matches against an
 * IFilterItem, and the three ApplyFilter overloads wrap entities, containers or change log items
 * in the matching item type and filter the query with it. Setting AdapterEngine on the root pushes
 * it down through Children to every node, so it must be set after the tree is built. Compare is
 * the one ordering used by the equality and ordering nodes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>
    /// Base of the filter nodes: each node tests one item, given a lookup of its attribute values.
    /// </summary>
    public abstract class FilterBase : IFilter
    {
        private IAdapterEngine _AdapterEngine;

        /// <summary>The adapter engine used to find an entity's object class.</summary>
        public IAdapterEngine AdapterEngine
        {
            get { return _AdapterEngine; }
            set
            {
                _AdapterEngine = value;
                // Each child's setter does the same, so one assignment reaches every depth of the
                // tree.
                foreach (var child in Children) child.AdapterEngine = value;
            }
        }

        /// <summary>Nested filters.</summary>
        protected virtual IEnumerable<FilterBase> Children
        {
            get { return Enumerable.Empty<FilterBase>(); }
        }

        /// <summary>Whether the item whose values <paramref name="values"/> gives matches.</summary>
        public abstract bool Matches(IFilterItem item);

        /// <inheritdoc />
        public IQueryable<IAdapterEntity> ApplyFilter(IQueryable<IAdapterEntity> entities, string containerName, IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> schemaTypes)
        {
            // Schema keys are grouped by value name; when two groups share a name the first type
            // wins. The case-insensitive comparer lets IsNumeric ignore case, and a null schema
            // leaves nothing numeric.
            var types = (schemaTypes ?? new Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType>())
                .GroupBy(pair => pair.Key.ValueName, StringComparer.InvariantCultureIgnoreCase)
                .ToDictionary(group => group.Key, group => group.First().Value, StringComparer.InvariantCultureIgnoreCase);
            // The type map is built once and shared by every EntityFilterItem the predicate
            // creates; AdapterEngine is read when the query runs, not here.
            Expression<Func<IAdapterEntity, bool>> predicate = entity => Matches(new EntityFilterItem(entity, types, AdapterEngine));
            return entities.Where(predicate);
        }

        /// <inheritdoc />
        public IQueryable<IContainerMetadata> ApplyFilter(IQueryable<IContainerMetadata> containers)
        {
            Expression<Func<IContainerMetadata, bool>> predicate = container => Matches(new ContainerFilterItem(container));
            return containers.Where(predicate);
        }

        /// <inheritdoc />
        public IQueryable<IChangeLogItem> ApplyFilter(IQueryable<IChangeLogItem> changeLogItems)
        {
            Expression<Func<IChangeLogItem, bool>> predicate = item => Matches(new ChangeLogFilterItem(item));
            return changeLogItems.Where(predicate);
        }

        /// <summary>Compares two values as the attribute's type orders them.</summary>
        protected static int Compare(IFilterItem item, string attribute, string left, string right)
        {
            // Numbers are compared only when both sides parse as long, so "10" ranks above "9"; if
            // either side fails to parse, or the attribute is not numeric, the text comparison
            // puts "10" before "9".
            if (item.IsNumeric(attribute))
            {
                long l, r;
                if (long.TryParse(left, NumberStyles.Integer, CultureInfo.InvariantCulture, out l) && long.TryParse(right, NumberStyles.Integer, CultureInfo.InvariantCulture, out r))
                {
                    return l.CompareTo(r);
                }
            }
            return string.Compare(left, right, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
