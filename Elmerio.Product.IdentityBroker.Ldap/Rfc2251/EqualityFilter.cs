/*
 * Handles both equalityMatch and approxMatch with the same exact comparison, using the shared
 * Compare so numeric attributes compare as numbers and others as case-insensitive text. A null
 * assertion is refused at construction.
 */
using System;
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
            // One matching value is enough, so "007" matches a numeric value "7"; an attribute
            // with no values never matches.
            return item.GetValues(_Assertion.AttributeDescription).Any(value => Compare(item, _Assertion.AttributeDescription, value, expected) == 0);
        }
    }
}
