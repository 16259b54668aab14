namespace ZenmeDor.IO
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// A class containing a number of extension methods for use with IEnumerable
    /// </summary>
    public static class LDIFEnumerableExtensions
    {
        /// <summary>
        /// Compare two sequences with a customized countcheck
        /// </summary>
        /// <typeparam name="T">The type of the objects in the collection being compared</typeparam>
        /// <param name="source">The source collection</param>
        /// <param name="other">The other collection</param>
        /// <param name="specialDimensionMismatchTerms">A function to compare the comparaing sequences if they do not have the same dimensions</param>
        /// <returns>-1 if this instance is less than objCompareTo, 0 if this instance is the same as obCompareTo, 1 if this instance is greater than objCompareTo</returns>
        [DebuggerStepThrough]
        public static int SequenceCompare<T>(this IEnumerable<T> source, IEnumerable<T> other, Func<IEnumerable<T>, IEnumerable<T>, int> specialDimensionMismatchTerms) where T : IComparable<T>
        {
            // The mismatch function decides first; elements are compared only when it returns 0.
            var countCompare = specialDimensionMismatchTerms(source, other);
            if (countCompare == 0)
            {
                var otherCount = other.Count();
                // Loops over the count of other; if the mismatch function returns 0 for sequences
                // of different lengths, missing elements of source come back as default, and
                // comparing against a default reference element throws.
                for (int index = 0; index < otherCount; index++)
                {
                    // ElementAtOrDefault on a plain IEnumerable re-enumerates from the start for
                    // each index, so the loop costs quadratic time on non-list sources.
                    var result = source.ElementAtOrDefault(index).CompareTo(other.ElementAtOrDefault(index));
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            return countCompare;
        }

        /// <summary>
        /// Compares two IEnumerables for equality using Count() as the fallback technique
        /// </summary>
        /// <typeparam name="T">The type of the objects contained in the enumerables</typeparam>
        /// <param name="source">The source enumerable</param>
        /// <param name="other">The other enumerable</param>
        /// <returns>-1 if this instance is less than objCompareTo, 0 if this instance is the same as obCompareTo, 1 if this instance is greater than objCompareTo</returns>
        [DebuggerStepThrough]
        public static int LDIFSequenceCompare<T>(this IEnumerable<T> source, IEnumerable<T> other) where T : IComparable<T>
        {
            // Shorter sequences sort first; elements are compared only when the counts are equal.
            // For example, with ints, [1,2] vs [1,3] gives -1, and [5] vs [1,2] gives -1.
            return source.SequenceCompare(other, CountComparison);
        }

        private static int CountComparison<T>(IEnumerable<T> source, IEnumerable<T> other)
        {
            var sourceCount = source.Count();
            var otherCount = other.Count();
            return sourceCount.CompareTo(otherCount);
        }
    }
}
