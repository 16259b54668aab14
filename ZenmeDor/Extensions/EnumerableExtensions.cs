namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This class holds extension methods for sequences and dictionaries.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// This method builds a dictionary of the items by key.
        /// </summary>
        /// <typeparam name="TKey">The type of the keys.</typeparam>
        /// <typeparam name="TItem">The type of the items.</typeparam>
        /// <param name="source">The items.</param>
        /// <param name="keySelector">The function that gives the key of an item.</param>
        /// <param name="replaceDuplicates">True to let a later item replace an earlier item of the
        /// same key; false to throw <see cref="ArgumentException"/> on a duplicate key.</param>
        /// <returns>The dictionary.</returns>
        public static IDictionary<TKey, TItem> ToDictionary<TKey, TItem>(IEnumerable<TItem> source, Func<TItem, TKey> keySelector, bool replaceDuplicates)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (keySelector == null)
            {
                throw new ArgumentNullException("keySelector");
            }

            var dictionary = new Dictionary<TKey, TItem>();
            foreach (TItem item in source)
            {
                if (replaceDuplicates)
                {
                    dictionary[keySelector(item)] = item;
                }
                else
                {
                    dictionary.Add(keySelector(item), item);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// This method runs an action when the first item is reached, before it is returned.
        /// </summary>
        /// <typeparam name="T">The type of the items.</typeparam>
        /// <param name="source">The items.</param>
        /// <param name="action">The action.</param>
        /// <returns>The same items.</returns>
        public static IEnumerable<T> ActionOnFirst<T>(this IEnumerable<T> source, Action action)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            return ActionOnFirstIterator(source, action);
        }

        /// <summary>
        /// This method runs an action once the last item has been returned and the items are
        /// exhausted; it does not run for an empty sequence.
        /// </summary>
        /// <typeparam name="T">The type of the items.</typeparam>
        /// <param name="source">The items.</param>
        /// <param name="action">The action.</param>
        /// <returns>The same items.</returns>
        public static IEnumerable<T> ActionOnLast<T>(this IEnumerable<T> source, Action action)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            return ActionOnLastIterator(source, action);
        }

        /// <summary>
        /// This method runs an action with any exception thrown while the items are enumerated,
        /// then lets the exception go on.
        /// </summary>
        /// <typeparam name="T">The type of the items.</typeparam>
        /// <param name="source">The items.</param>
        /// <param name="exceptionAction">The action.</param>
        /// <returns>The same items.</returns>
        public static IEnumerable<T> ActionOnException<T>(this IEnumerable<T> source, Action<Exception> exceptionAction)
        {
            return new ActionOnExceptionEnumerable<T>(source, exceptionAction);
        }

        /// <summary>
        /// This method calculates a hash of the content of a dictionary that does not depend on
        /// the order of its entries.
        /// </summary>
        /// <typeparam name="TKey">The type of the keys.</typeparam>
        /// <typeparam name="TValue">The type of the values.</typeparam>
        /// <param name="dictionary">The dictionary.</param>
        /// <returns>The hash.</returns>
        public static int CalculateHash<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }

            int hashCode = 0;
            foreach (KeyValuePair<TKey, TValue> pair in dictionary)
            {
                hashCode ^= EqualityComparer<TKey>.Default.GetHashCode(pair.Key) ^ EqualityComparer<TValue>.Default.GetHashCode(pair.Value);
            }

            return hashCode;
        }

        private static IEnumerable<T> ActionOnFirstIterator<T>(IEnumerable<T> source, Action action)
        {
            bool first = true;
            foreach (T item in source)
            {
                if (first)
                {
                    first = false;
                    action();
                }

                yield return item;
            }
        }

        private static IEnumerable<T> ActionOnLastIterator<T>(IEnumerable<T> source, Action action)
        {
            bool any = false;
            foreach (T item in source)
            {
                any = true;
                yield return item;
            }

            if (any)
            {
                action();
            }
        }
    }
}
