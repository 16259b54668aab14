namespace ZenmeDor.Collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Collection helpers of the web studios.
    /// </summary>
    public static class WebCollectionExtensions
    {
        /// <summary>
        /// Adds every item to the collection, in order.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
