/*
 * Inverts its single nested filter and exposes it as a child so AdapterEngine reaches it.
 */
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
            // An item whose attribute is missing fails the inner test and therefore matches here.
            return !_Filter.Matches(item);
        }
    }
}
