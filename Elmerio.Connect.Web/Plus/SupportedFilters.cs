namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.Plus;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The filter operators a link filter offers for a field of each value type.
    /// </summary>
    public static class SupportedFilters
    {
        private static readonly FilterOperatorType[] PresenceOperators = { FilterOperatorType.All, FilterOperatorType.Exist, FilterOperatorType.IsNull, FilterOperatorType.IsNotNull };

        private static readonly IDictionary<ValueType, IEnumerable<FilterOperatorType>> _SupportedFiltersByTypes = CreateSupportedFiltersByTypes();

        /// <summary>
        /// Gets the operators offered for each value type (single and multi-valued): binary values
        /// offer only the presence operators, every other type adds the value comparisons.
        /// </summary>
        public static IDictionary<ValueType, IEnumerable<FilterOperatorType>> SupportedFiltersByTypes
        {
            get { return _SupportedFiltersByTypes; }
        }

        private static IDictionary<ValueType, IEnumerable<FilterOperatorType>> CreateSupportedFiltersByTypes()
        {
            var comparing = PresenceOperators.Concat(new[] { FilterOperatorType.Equal, FilterOperatorType.NotEqual }).ToArray();
            var supported = new Dictionary<ValueType, IEnumerable<FilterOperatorType>>();
            foreach (ValueType valueType in Enum.GetValues(typeof(ValueType)))
            {
                foreach (var type in new[] { valueType, valueType | ValueType.MultiValue })
                {
                    supported[type] = type.HasFlag(ValueType.Binary) && (type & ~ValueType.MultiValue) == ValueType.Binary ? PresenceOperators : comparing;
                }
            }

            return supported;
        }
    }
}
