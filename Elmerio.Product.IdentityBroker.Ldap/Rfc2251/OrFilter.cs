/*
 * Matches an item when any nested filter matches it. Any stops at the first match, and an empty
 * set of children matches no item.
 */
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
            // Exposing the children lets the base class pass AdapterEngine down to each of them.
            get { return _Filters; }
        }

        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return _Filters.Any(filter => filter.Matches(item));
        }
    }
}
