using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Splits a flags enum value into the named values it holds.
    /// </summary>
    public static class EnumSelectionExtensions
    {
        /// <summary>
        /// Returns every defined value of <typeparamref name="T"/> whose bits are all set in
        /// <paramref name="value"/>; a zero-valued member is always included.
        /// </summary>
        /// <typeparam name="T">The flags enum type.</typeparam>
        /// <param name="value">The combined value.</param>
        /// <returns>The values held.</returns>
        public static IEnumerable<T> GetAllSelectedItems<T>(this Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return Enum.GetValues(typeof(T)).Cast<Enum>().Where(value.HasFlag).Cast<T>().Distinct();
        }
    }
}
