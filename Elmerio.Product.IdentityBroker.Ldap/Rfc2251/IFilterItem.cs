using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker.Filters
{
    /// <summary>The attribute values of one item under test.</summary>
    public interface IFilterItem
    {
        /// <summary>The values of an attribute; empty when the item has none.</summary>
        IEnumerable<string> GetValues(string attribute);

        /// <summary>Whether the attribute orders as a number.</summary>
        bool IsNumeric(string attribute);
    }
}
