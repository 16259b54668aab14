/*
 * Equality comparer that judges items by the keys a converter delegate computes for them, so items
 * with equal keys count as equal and share a hash code.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class ConverterEqualityComparer<TKey, TItem> : IEqualityComparer<TItem>
    {
        private readonly Converter<TItem, TKey> _ItemConverter;

        public ConverterEqualityComparer(Converter<TItem, TKey> itemConverter)
        {
            if (itemConverter == null)
            {
                throw new ArgumentNullException("itemConverter");
            }

            _ItemConverter = itemConverter;
        }

        public bool Equals(TItem x, TItem y)
        {
            // Static object.Equals applies here: two null keys are equal, one null is not.
            return Equals(_ItemConverter(x), _ItemConverter(y));
        }

        public int GetHashCode(TItem obj)
        {
            return _ItemConverter(obj).GetHashCode();
        }
    }
}
