using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Set of IEnumerable extension methods.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Similar to Single except that when there is not exactly one element it
        /// throws an InvalidOperationException with an appropriate message.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static T Single<T>(this IEnumerable<T> source, string message)
        {
            // Pulls at most two elements, so a long or endless source is not read to the end.
            var enumerator = source.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                throw new InvalidOperationException(string.Format(LdapResources.SingleNoElementsErrorTemplate, message));
            }
            var result = enumerator.Current;
            if (enumerator.MoveNext())
            {
                throw new InvalidOperationException(string.Format(LdapResources.SingleMoreThanOneElementErrorTemplate, message));
            }
            return result;
        }

        /// <summary>
        /// To help with unpacking non-strongly typed constructs.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="selector"></param>
        /// <returns></returns>
        public static IEnumerable<TResult> Select<TSource, TResult>(this IEnumerable source, Func<TSource, TResult> selector)
        {
            // Cast throws InvalidCastException lazily, when an element of the wrong type is
            // reached. Enumerable.Select is named, as this Select would otherwise call itself.
            return Enumerable.Select(source.Cast<TSource>(), selector);
        }

        /// <summary>
        /// Visitor for the underlying sequences.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="visitor"></param>
        public static void Visit<TSource>(this IEnumerable<TSource> source, Action<TSource> visitor)
        {
            foreach (var item in source)
            {
                visitor(item);
            }
        }

        /// <summary>
        /// Breaks a stream into pages of a specified size.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static IEnumerable<IList<TSource>> Page<TSource>(this IEnumerable<TSource> source, int pageSize)
        {
            // The source is read once through a single enumerator; e.g. five items with pageSize 2
            // give [a,b], [c,d], [e]. A pageSize of zero or less yields no pages.
            var enumerator = source.GetEnumerator();
            IList<TSource> page;
            while (enumerator.Take(pageSize, out page)) yield return page;
        }

        /// <summary>
        /// The inverse of <see cref="Page{TSource}(IEnumerable{TSource}, int)"/>.  Returns a stream
        /// out of a stream of pages.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IEnumerable<TSource> Flatten<TSource>(this IEnumerable<IEnumerable<TSource>> source)
        {
            // Pages are concatenated in order, with no reordering or removal of duplicates.
            return source.SelectMany(inner => inner.AsEnumerable());
        }

        /// <summary>
        /// Re-paginates.
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<TSource>> Repage<TSource>(this IEnumerable<IEnumerable<TSource>> source, int pageSize)
        {
            // E.g. pages of sizes 3 and 2 repaged with pageSize 4 give pages of sizes 4 and 1.
            return source.Flatten().Page(pageSize);
        }

        static bool Take<TSource>(this IEnumerator<TSource> source, int count, out IList<TSource> items)
        {
            var index = 0;
            var list = new List<TSource>();
            while (index++ < count && source.MoveNext()) list.Add(source.Current);
            items = list;
            // An empty list means the source is exhausted and ends paging.
            return list.Count > 0;
        }
    }
}
