/*
 * Classifies a search request's attribute list into a single selection choice. The names are kept
 * in a case-insensitive set, so duplicates such as cn and CN collapse into one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>The attribute list of a search request.</summary>
    public class RfcAttributeSelection : IRfcAttributeSelection
    {
        /// <summary>Reads what the list asks for.</summary>
        public RfcAttributeSelection(IEnumerable<string> attributes)
        {
            AttributeDescriptions = new HashSet<string>(attributes ?? Enumerable.Empty<string>(), StringComparer.InvariantCultureIgnoreCase);
            // The checks run in order and the first hit wins. Both * and + give all attributes; +
            // alone gives operational ones, even beside other names; * or an empty or null list
            // gives user attributes; a lone 1.1 gives none; a blank name gives invalid. For
            // example, {cn, +} is AllOperationalAttributes and {1.1, cn} is List.
            var all = AttributeDescriptions.Contains("*");
            var operational = AttributeDescriptions.Contains("+");
            if (all && operational) AttributeSelectionChoice = RfcAttributeSelectionChoice.AllAttributes;
            else if (operational) AttributeSelectionChoice = RfcAttributeSelectionChoice.AllOperationalAttributes;
            else if (all || AttributeDescriptions.Count == 0) AttributeSelectionChoice = RfcAttributeSelectionChoice.AllUserAttributes;
            else if (AttributeDescriptions.Count == 1 && AttributeDescriptions.Contains("1.1")) AttributeSelectionChoice = RfcAttributeSelectionChoice.NoAttributes;
            else if (AttributeDescriptions.Any(string.IsNullOrWhiteSpace)) AttributeSelectionChoice = RfcAttributeSelectionChoice.InvalidAttributes;
            else AttributeSelectionChoice = RfcAttributeSelectionChoice.List;
        }

        /// <inheritdoc />
        public HashSet<string> AttributeDescriptions { get; private set; }

        /// <inheritdoc />
        public RfcAttributeSelectionChoice AttributeSelectionChoice { get; private set; }
    }
}
