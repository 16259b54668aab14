/*
 * Provides ordering, paging and predicate helpers for searches. Both GetNextPageResults overloads
 * first choose an order and then pass the items through Mark, which tags each item with whether
 * another follows. Apply is Select with the item index, and Concat joins two predicate expressions
 * with OR.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace ZenmeDor.Linq
{
    /// <summary>Query helpers of the search handler.</summary>
    public static class QueryableExtensions
    {
        /// <summary>The items in order, each marked with whether more follow.</summary>
        public static IEnumerable<PageResult<T>> GetNextPageResults<T>(this IQueryable<T> source, SortOrder sortOrder)
        {
            IEnumerable<T> ordered = source;
            // Only Alphabetical sorts. It pulls every item into memory and orders by the string
            // form, ignoring case: "b", "A", "c" come out as A, b, c. Any other order keeps the
            // source order.
            if (sortOrder == SortOrder.Alphabetical) ordered = source.AsEnumerable().OrderBy(item => Convert.ToString(item, CultureInfo.InvariantCulture), StringComparer.InvariantCultureIgnoreCase);
            return Mark(ordered);
        }

        /// <summary>The items in the given order, each marked with whether more follow.</summary>
        public static IEnumerable<PageResult<T>> GetNextPageResults<T>(this IQueryable<T> source, OrderByDefinition<T> first, OrderByDefinition<T> second, SortOrder sortOrder)
        {
            IQueryable<T> ordered = source;
            // Only ExternalOrderBy applies first and then second, each in its own direction.
            // Otherwise the query stays unsorted and the definitions are ignored.
            if (sortOrder == SortOrder.ExternalOrderBy)
            {
                var firstOrdered = first.Ordering == Ordering.Ascending ? source.OrderBy(first.KeySelector) : source.OrderByDescending(first.KeySelector);
                ordered = second.Ordering == Ordering.Ascending ? firstOrdered.ThenBy(second.KeySelector) : firstOrdered.ThenByDescending(second.KeySelector);
            }
            return Mark(ordered);
        }

        /// <summary>Maps each item with its index.</summary>
        public static IEnumerable<TResult> Apply<T, TResult>(this IEnumerable<T> source, Func<T, int, TResult> selector)
        {
            return source.Select(selector);
        }

        /// <summary>The predicate that holds when either predicate holds.</summary>
        public static Expression<Func<T, bool>> Concat<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            var parameter = Expression.Parameter(typeof(T), "item");
            // Each predicate is invoked on one shared parameter, so the two lambdas need not share
            // parameter objects.
            var body = Expression.OrElse(Expression.Invoke(left, parameter), Expression.Invoke(right, parameter));
            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }

        /// <summary>
        /// Reads one item ahead so it can tell whether the current one is last. For a, b, c it
        /// yields (a,true), (b,true), (c,false); empty input yields nothing. It is lazy and
        /// enumerates the source once.
        /// </summary>
        private static IEnumerable<PageResult<T>> Mark<T>(IEnumerable<T> items)
        {
            using (var enumerator = items.GetEnumerator())
            {
                if (!enumerator.MoveNext()) yield break;
                var current = enumerator.Current;
                while (enumerator.MoveNext())
                {
                    yield return new PageResult<T>(current, true);
                    current = enumerator.Current;
                }
                yield return new PageResult<T>(current, false);
            }
        }
    }
}
