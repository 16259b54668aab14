/*
 * Matches an item only when every nested filter matches it. All stops at the first child that
 * fails, and an empty set of children matches every item.
 */
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
            // Exposing the children lets the base class pass AdapterEngine down to each of them.
            get { return _Filters; }
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return _Filters.All(filter => filter.Matches(item));
        }
    }
}
