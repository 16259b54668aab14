/*
 * Lets any comparer of a derived value order the original items: both items pass through the value
 * adapter, and the two results go to the supplied comparer. Unlike AdapterComparer, null
 * transformed values are left to that comparer.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class AdapterComparerDecorator<TItem, TComparable> : IComparer<TItem> where TComparable : IComparable<TComparable>
    {
        private readonly IComparer<TComparable> _Comparer;
        private readonly IValueAdapter<TComparable, TItem> _ValueAdapter;

        public AdapterComparerDecorator(IValueAdapter<TComparable, TItem> valueAdapter, IComparer<TComparable> comparer)
        {
            if (ReferenceEquals(valueAdapter, null))
            {
                throw new ArgumentNullException("valueAdapter");
            }

            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            _ValueAdapter = valueAdapter;
            _Comparer = comparer;
        }

        #region IComparer<T> Members

        public int Compare(TItem x, TItem y)
        {
            // Each comparison calls Transform twice, so while sorting, the same item is
            // transformed again every time it takes part in a comparison.
            TComparable transformedX = _ValueAdapter.Transform(x);

            TComparable transformedY = _ValueAdapter.Transform(y);

            return _Comparer.Compare(transformedX, transformedY);
        }

        #endregion
    }
}
