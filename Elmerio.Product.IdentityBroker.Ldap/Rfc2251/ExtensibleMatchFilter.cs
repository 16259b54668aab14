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
    /// <summary>extensibleMatch [9]; matching rules are not supported, so nothing matches.</summary>
    public class ExtensibleMatchFilter : FilterBase
    {
        /// <inheritdoc />
        public override bool Matches(IFilterItem item)
        {
            return false;
        }
    }
}
