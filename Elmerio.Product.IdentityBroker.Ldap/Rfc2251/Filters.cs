using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>
    /// An LDAP search filter (RFC 4511 section 4.5.1) that narrows queries of entities, containers and change log items.
    /// </summary>
    public interface IFilter
    {
        /// <summary>Narrows adapter entities; the schema types decide how values compare.</summary>
        IQueryable<IAdapterEntity> ApplyFilter(IQueryable<IAdapterEntity> entities, string containerName, IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> schemaTypes);

        /// <summary>Narrows containers.</summary>
        IQueryable<IContainerMetadata> ApplyFilter(IQueryable<IContainerMetadata> containers);

        /// <summary>Narrows change log items.</summary>
        IQueryable<IChangeLogItem> ApplyFilter(IQueryable<IChangeLogItem> changeLogItems);
    }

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
            var types = (schemaTypes ?? new Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType>())
                .GroupBy(pair => pair.Key.ValueName, StringComparer.InvariantCultureIgnoreCase)
                .ToDictionary(group => group.Key, group => group.First().Value, StringComparer.InvariantCultureIgnoreCase);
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

    /// <summary>The attribute values of one item under test.</summary>
    public interface IFilterItem
    {
        /// <summary>The values of an attribute; empty when the item has none.</summary>
        IEnumerable<string> GetValues(string attribute);

        /// <summary>Whether the attribute orders as a number.</summary>
        bool IsNumeric(string attribute);
    }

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
                var adapter = _AdapterEngine == null ? null : _AdapterEngine.AdapterRepository.GetAdapters().FirstOrDefault(a => a.Configuration.Id == _Entity.PartitionId);
                if (adapter != null) values.Add(adapter.Adapter.ObjectClass);
                return values;
            }
            if (string.Equals(attribute, "entryUUID", StringComparison.OrdinalIgnoreCase)) return new[] { _Entity.EntityId.ToString() };
            if (string.Equals(attribute, "distinguishedName", StringComparison.OrdinalIgnoreCase)) return new[] { _Entity.DN.ToString() };
            if (!_Entity.Contains(attribute)) return Enumerable.Empty<string>();
            return MultiValueValuesAdapter.ToStrings(_Entity.GetValueEntry(attribute));
        }

        /// <inheritdoc />
        public bool IsNumeric(string attribute)
        {
            ZenmeDor.ValueType type;
            return _Types.TryGetValue(attribute, out type) && (type == ZenmeDor.ValueType.Integer || type == ZenmeDor.ValueType.Long);
        }
    }

    /// <summary>Attribute values of a container.</summary>
    public class ContainerFilterItem : IFilterItem
    {
        private readonly IContainerMetadata _Container;

        /// <summary>Creates the item.</summary>
        public ContainerFilterItem(IContainerMetadata container)
        {
            _Container = container;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetValues(string attribute)
        {
            if (string.Equals(attribute, "objectClass", StringComparison.OrdinalIgnoreCase)) return new[] { "top", "container" };
            if (string.Equals(attribute, "subschemaSubentry", StringComparison.OrdinalIgnoreCase)) return new[] { "cn=schema" };
            var rdn = _Container.DN.RDN as ZenmeDor.IO.DistinguishedNameComponent;
            if (rdn != null && string.Equals(attribute, rdn.AttributeType.ToString(), StringComparison.OrdinalIgnoreCase)) return new[] { rdn.AttributeValue };
            return Enumerable.Empty<string>();
        }

        /// <inheritdoc />
        public bool IsNumeric(string attribute)
        {
            return false;
        }
    }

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
            switch ((attribute ?? string.Empty).ToLowerInvariant())
            {
                case "objectclass": return new[] { "top", "changeLogEntry" };
                case "changenumber": return new[] { _Item.ChangeLogKey.ToString(CultureInfo.InvariantCulture) };
                case "targetdn":
                case "reqdn": return new[] { _Item.TargetDistinguishedName.ToString() };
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
            for (ZenmeDor.IO.IDistinguishedName dn = _Item.TargetDistinguishedName; dn != null && !dn.IsRoot; dn = dn.GetParent())
            {
                partitions.Add(dn.ToString());
            }
            return partitions;
        }
    }

    /// <summary>and [0] SET OF Filter.</summary>
    public class AndFilter : FilterBase
    {
        private readonly IList<FilterBase> _Filters;

        /// <summary>Creates the filter.</summary>
        public AndFilter(IList<FilterBase> filters)
        {
            _Filters = filters;
        }

        /// <inheritdoc />
        protected override IEnumerable<FilterBase> Children
        {
            get { return _Filters; }
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return _Filters.All(filter => filter.Matches(item));
        }
    }

    /// <summary>or [1] SET OF Filter.</summary>
    public class OrFilter : FilterBase
    {
        private readonly IList<FilterBase> _Filters;

        /// <summary>Creates the filter.</summary>
        public OrFilter(IList<FilterBase> filters)
        {
            _Filters = filters;
        }

        /// <inheritdoc />
        protected override IEnumerable<FilterBase> Children
        {
            get { return _Filters; }
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return _Filters.Any(filter => filter.Matches(item));
        }
    }

    /// <summary>not [2] Filter.</summary>
    public class NotFilter : FilterBase
    {
        private readonly FilterBase _Filter;

        /// <summary>Creates the filter.</summary>
        public NotFilter(FilterBase filter)
        {
            _Filter = filter;
        }

        /// <inheritdoc />
        protected override IEnumerable<FilterBase> Children
        {
            get { return new[] { _Filter }; }
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return !_Filter.Matches(item);
        }
    }

    /// <summary>equalityMatch [3] AttributeValueAssertion (also approxMatch [8]).</summary>
    public class EqualityFilter : FilterBase
    {
        private readonly RfcAttributeValueAssertion _Assertion;

        /// <summary>Creates the filter.</summary>
        public EqualityFilter(RfcAttributeValueAssertion assertion)
        {
            if (assertion == null) throw new ArgumentNullException("assertion");
            _Assertion = assertion;
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            var expected = _Assertion.AssertionValueString;
            return item.GetValues(_Assertion.AttributeDescription).Any(value => Compare(item, _Assertion.AttributeDescription, value, expected) == 0);
        }
    }

    /// <summary>greaterOrEqual [5] and lessOrEqual [6].</summary>
    public class OrderingFilter : FilterBase
    {
        private readonly RfcAttributeValueAssertion _Assertion;
        private readonly bool _GreaterOrEqual;

        /// <summary>Creates the filter.</summary>
        public OrderingFilter(RfcAttributeValueAssertion assertion, bool greaterOrEqual)
        {
            _Assertion = assertion;
            _GreaterOrEqual = greaterOrEqual;
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            var expected = _Assertion.AssertionValueString;
            return item.GetValues(_Assertion.AttributeDescription).Any(value =>
            {
                var comparison = Compare(item, _Assertion.AttributeDescription, value, expected);
                return _GreaterOrEqual ? comparison >= 0 : comparison <= 0;
            });
        }
    }

    /// <summary>present [7] AttributeDescription.</summary>
    public class PresentFilter : FilterBase
    {
        private readonly string _Attribute;

        /// <summary>Creates the filter.</summary>
        public PresentFilter(string attribute)
        {
            _Attribute = attribute;
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return string.Equals(_Attribute, "objectClass", StringComparison.OrdinalIgnoreCase) || item.GetValues(_Attribute).Any();
        }
    }

    /// <summary>substrings [4] SubstringFilter.</summary>
    public class SubstringFilter : FilterBase
    {
        private readonly string _Attribute;
        private readonly string _Initial;
        private readonly IList<string> _Any;
        private readonly string _Final;

        /// <summary>Creates the filter.</summary>
        public SubstringFilter(string attribute, string initial, IList<string> any, string final)
        {
            _Attribute = attribute;
            _Initial = initial;
            _Any = any;
            _Final = final;
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return item.GetValues(_Attribute).Any(IsMatch);
        }

        private bool IsMatch(string value)
        {
            var text = value ?? string.Empty;
            var position = 0;
            if (_Initial != null)
            {
                if (!text.StartsWith(_Initial, StringComparison.InvariantCultureIgnoreCase)) return false;
                position = _Initial.Length;
            }
            foreach (var part in _Any)
            {
                var found = text.IndexOf(part, position, StringComparison.InvariantCultureIgnoreCase);
                if (found < 0) return false;
                position = found + part.Length;
            }
            return _Final == null || (text.Length - position >= _Final.Length && text.EndsWith(_Final, StringComparison.InvariantCultureIgnoreCase));
        }
    }

    /// <summary>extensibleMatch [9]; matching rules are not supported, so nothing matches.</summary>
    public class ExtensibleMatchFilter : FilterBase
    {
        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return false;
        }
    }

    /// <summary>Decodes the Filter CHOICE of a search request.</summary>
    public static class FilterDecoder
    {
        /// <summary>Decodes the filter and binds it to the adapter engine.</summary>
        public static IFilter Decode(Asn1Element element, IAdapterEngine adapterEngine)
        {
            var filter = DecodeNode(element);
            filter.AdapterEngine = adapterEngine;
            return filter;
        }

        private static FilterBase DecodeNode(Asn1Element element)
        {
            if (element.Identifier.TagClass != Asn1Identifier.Context)
            {
                throw new PoorlyConstructedLDAPMessageException("Filter", RfcLDAPResultCode.ProtocolError);
            }
            switch (element.Identifier.Tag)
            {
                case 0: return new AndFilter(element.Children.Select(DecodeNode).ToList());
                case 1: return new OrFilter(element.Children.Select(DecodeNode).ToList());
                case 2: return new NotFilter(DecodeNode(element.Children[0]));
                case 3:
                case 8: return new EqualityFilter(DecodeAssertion(element));
                case 4: return DecodeSubstrings(element);
                case 5: return new OrderingFilter(DecodeAssertion(element), true);
                case 6: return new OrderingFilter(DecodeAssertion(element), false);
                case 7: return new PresentFilter(element.AsString());
                case 9: return new ExtensibleMatchFilter();
                default: throw new PoorlyConstructedLDAPMessageException("Filter", RfcLDAPResultCode.ProtocolError);
            }
        }

        private static RfcAttributeValueAssertion DecodeAssertion(Asn1Element element)
        {
            var parts = element.Children;
            return new RfcAttributeValueAssertion(parts[0].AsString(), parts[1].Content);
        }

        private static FilterBase DecodeSubstrings(Asn1Element element)
        {
            var parts = element.Children;
            string initial = null, final = null;
            var any = new List<string>();
            foreach (var part in parts[1].Children)
            {
                switch (part.Identifier.Tag)
                {
                    case 0: initial = part.AsString(); break;
                    case 1: any.Add(part.AsString()); break;
                    case 2: final = part.AsString(); break;
                }
            }
            return new SubstringFilter(parts[0].AsString(), initial, any, final);
        }
    }
}
