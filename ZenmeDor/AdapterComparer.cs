/*
 * Orders items by a value that an IValueAdapter derives from each one, using that value's own
 * CompareTo.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class AdapterComparer<TItem, TComparable> : IComparer<TItem> where TComparable : IComparable<TComparable>
    {
        private readonly IValueAdapter<TComparable, TItem> _ValueAdapter;

        public AdapterComparer(IValueAdapter<TComparable, TItem> valueAdapter)
        {
            if (ReferenceEquals(valueAdapter, null))
            {
                throw new ArgumentNullException("valueAdapter");
            }

            _ValueAdapter = valueAdapter;
        }

        #region IComparer<T> Members

        public int Compare(TItem x, TItem y)
        {
            TComparable transformedX = _ValueAdapter.Transform(x);
            // If x transforms to null, y is never transformed and -1 is returned. If only y
            // transforms to null, the result comes from CompareTo on x's value.
            int ret = -1;

            if (!Equals(transformedX, null))
            {
                TComparable transformedY = _ValueAdapter.Transform(y);

                ret = transformedX.CompareTo(transformedY);
            }

            return ret;
        }

        #endregion
    }
}
