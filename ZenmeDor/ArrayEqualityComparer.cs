/*
 * Treats two arrays as equal when both are null, or when they have the same length and pairwise
 * equal elements by object.Equals.
 */
using System.Collections.Generic;

namespace ZenmeDor
{
    public class ArrayEqualityComparer<T> : IEqualityComparer<T[]>
    {
        public bool Equals(T[] x, T[] y)
        {
            #region Quick Checks

            if (x == null && y == null)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            if (x.Length != y.Length)
            {
                return false;
            }

            #endregion

            for (long index = 0; index < x.Length; index++)
            {
                // Array.GetValue returns each element as object, so value-type elements are boxed
                // and compared via object.Equals.
                if (!(Equals(x.GetValue(index), y.GetValue(index))))
                {
                    return false;
                }
            }

            return true;
        }

        public int GetHashCode(T[] obj)
        {
            int hashCode = 0;

            if (obj != null)
            {
                foreach (T value in obj)
                {
                    // XOR ignores position, so [1, 2] and [2, 1] share a hash while being unequal.
                    // Equal arrays always get equal hashes, and a null array hashes to 0.
                    hashCode = hashCode ^ (value.GetHashCode());
                }
            }

            return hashCode;
        }
    }
}
