/*
 * Equality comparer that judges two items by the keys an adapter derives from them, so collections
 * treat items with equal keys as duplicates.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class AdaptedEqualityComparer<TKey, TItem> : IEqualityComparer<TItem>
    {
        private readonly IValueAdapter<TKey, TItem> _Adapter;

        public AdaptedEqualityComparer(IValueAdapter<TKey, TItem> adapter)
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }

            _Adapter = adapter;
        }

        public bool Equals(TItem x, TItem y)
        {
            // Static object.Equals applies here: two null keys are equal, one null is not.
            return Equals(_Adapter.Transform(x), _Adapter.Transform(y));
        }

        public int GetHashCode(TItem obj)
        {
            return _Adapter.Transform(obj).GetHashCode();
        }
    }
}
