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
}
