/*
 * Matches when the named attribute has at least one value for the item.
 */
using System;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
            // objectClass counts as present on every item without looking up its values.
            return string.Equals(_Attribute, "objectClass", StringComparison.OrdinalIgnoreCase) || item.GetValues(_Attribute).Any();
        }
    }
}
