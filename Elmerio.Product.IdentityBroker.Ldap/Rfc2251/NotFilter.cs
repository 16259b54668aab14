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
}
