/*
 * Tests whether any of an item's values for one attribute fits an initial*any*final pattern,
 * ignoring case. An item with no values never matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Filters
{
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
            // position marks where the next piece may start, so pieces are matched left to right
            // without overlap. The any list must be non-null, though it may be empty.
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
            // The length check stops final from reusing consumed text. For example, initial ab and
            // final bc against abc leave one character after position 2, so the match fails.
            return _Final == null || (text.Length - position >= _Final.Length && text.EndsWith(_Final, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
