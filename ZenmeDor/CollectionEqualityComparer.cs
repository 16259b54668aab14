/*
 * Compares two collections position by position in their enumeration order. Elements are matched
 * with a comparer that defaults to EqualityComparer<T>.Default, and the same comparer supplies
 * element hashes.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    /// <summary>
    ///     Performs a comparison of collections where the order of iteration IS important.	
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CollectionEqualityComparer<T> : IEqualityComparer<ICollection<T>>
    {
        private readonly IEqualityComparer<T> _Comparer;

        public CollectionEqualityComparer() : this(EqualityComparer<T>.Default)
        {
        }

        public CollectionEqualityComparer(IEqualityComparer<T> comparer)
        {
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            _Comparer = comparer;
        }

        #region IEqualityComparer<ICollection<T>> Members

        public bool Equals(ICollection<T> x, ICollection<T> y)
        {
            var ret = false;
            // Two nulls are equal. A null against a non-null collection falls through with ret
            // still false.
            if (x == null && y == null)
            {
                ret = true;
            }
            else if (x != null && y != null)
            {
                int count = x.Count;
                // Counts are checked first, so collections of different sizes fail without being
                // copied.
                if (count == y.Count)
                {
                    // Each collection is copied into a list so that elements can be matched by
                    // index. The same items in a different enumeration order therefore make the
                    // collections unequal.
                    var listX = new List<T>(x);
                    var listY = new List<T>(y);
                    ret = true;
                    // The loop stops at the first position whose elements the comparer rejects.
                    for (int index = 0; index < count; index++)
                    {
                        if (!_Comparer.Equals(listX[index], listY[index]))
                        {
                            ret = false;
                            break;
                        }
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// A null collection throws. Items are combined by XOR with the GetHashCode of the
        /// supplied comparer.
        /// </summary>
        public int GetHashCode(ICollection<T> obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            int hashCode = 0;

            // Because XOR ignores order, [a, b] and [b, a] hash alike even though Equals rejects
            // them. Equal collections still always get equal hashes.
            foreach (T item in obj)
            {
                hashCode = hashCode ^ _Comparer.GetHashCode(item);
            }

            return hashCode;
        }

        #endregion
    }
}
