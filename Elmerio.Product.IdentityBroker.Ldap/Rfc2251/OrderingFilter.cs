/*
 * Handles greaterOrEqual and lessOrEqual, using the shared Compare so numeric attributes order as
 * numbers and others as case-insensitive text.
 */
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
                // Each value is compared against the asserted one, and one passing value matches.
                // For a numeric changeNumber with value "10", ">= 5" matches, while compared as
                // text "10" would rank below "5".
                return _GreaterOrEqual ? comparison >= 0 : comparison <= 0;
            });
        }
    }
}
