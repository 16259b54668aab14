/*
 * Turns an ordering comparer into an equality comparer: two values are equal when Compare returns
 * 0.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class ComparerToEqualityComparerAdapter<T> : IEqualityComparer<T>
    {
        private readonly IComparer<T> _Comparer;

        public ComparerToEqualityComparerAdapter(IComparer<T> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            _Comparer = comparer;
        }

        #region IEqualityComparer<T> Members

        public bool Equals(T x, T y)
        {
            return _Comparer.Compare(x, y) == 0;
        }

        public int GetHashCode(T obj)
        {
            if (Equals(obj, null))
            {
                throw new ArgumentNullException("obj");
            }
            // The hash comes from the object's own GetHashCode, not from the comparer. A null
            // argument throws ArgumentNullException.
            return obj.GetHashCode();
        }

        #endregion
    }
}
