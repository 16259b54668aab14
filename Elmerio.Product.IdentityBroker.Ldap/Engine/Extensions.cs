using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Helpers on distinguished names, text and collections that the gateway code calls as extensions.
    /// </summary>
    public static class GatewayExtensions
    {
        /// <summary>
        /// The container name of a DN: the value of the component just below the root, e.g. "Users" for
        /// "CN=a,OU=Users,DC=IdentityBroker"; null for the root itself.
        /// </summary>
        public static string GetContainerName(this IDistinguishedName distinguishedName)
        {
            if (distinguishedName == null) return null;
            var subRoot = distinguishedName.GetSubRoot() as IDistinguishedNameComponent;
            return subRoot == null ? null : subRoot.AttributeValue;
        }

        /// <summary>string.Format with the current culture.</summary>
        public static string FormatWith(this string format, params object[] arguments)
        {
            return string.Format(CultureInfo.CurrentCulture, format ?? string.Empty, arguments);
        }

        /// <summary>Adds every item.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            if (items == null) return;
            foreach (var item in items) collection.Add(item);
        }
    }

    /// <summary>XML helpers of the configuration.</summary>
    public static class XElementExtensions
    {
        /// <summary>The declaration every saved document starts with.</summary>
        public static XDeclaration StandardXDeclaration
        {
            get { return new XDeclaration("1.0", "utf-8", "yes"); }
        }

        /// <summary>A new, empty extended-configuration element.</summary>
        public static XElement CreateExtendedElement()
        {
            return new XElement("Extended");
        }
    }
}

namespace ZenmeDor.Linq
{
    /// <summary>How a query is ordered before paging.</summary>
    public enum SortOrder
    {
        /// <summary>Already in order.</summary>
        PreSorted,
        /// <summary>By text.</summary>
        Alphabetical,
        /// <summary>By the given order definitions.</summary>
        ExternalOrderBy
    }

    /// <summary>Ascending or descending.</summary>
    public enum Ordering
    {
        /// <summary>Ascending.</summary>
        Ascending,
        /// <summary>Descending.</summary>
        Descending
    }

    /// <summary>One key of an ordering.</summary>
    public class OrderByDefinition<T>
    {
        /// <summary>Creates the definition.</summary>
        public OrderByDefinition(Expression<Func<T, object>> keySelector, Ordering ordering)
        {
            KeySelector = keySelector;
            Ordering = ordering;
        }

        /// <summary>The key.</summary>
        public Expression<Func<T, object>> KeySelector { get; private set; }

        /// <summary>The direction.</summary>
        public Ordering Ordering { get; private set; }
    }

    /// <summary>One item of a page with whether more follow.</summary>
    public class PageResult<T>
    {
        /// <summary>Creates the item.</summary>
        public PageResult(T result, bool hasNextPage)
        {
            Result = result;
            HasNextPage = hasNextPage;
        }

        /// <summary>The item.</summary>
        public T Result { get; private set; }

        /// <summary>Whether more items follow.</summary>
        public bool HasNextPage { get; private set; }
    }

    /// <summary>Query helpers of the search handler.</summary>
    public static class QueryableExtensions
    {
        /// <summary>The items in order, each marked with whether more follow.</summary>
        public static IEnumerable<PageResult<T>> GetNextPageResults<T>(this IQueryable<T> source, SortOrder sortOrder)
        {
            IEnumerable<T> ordered = source;
            if (sortOrder == SortOrder.Alphabetical) ordered = source.AsEnumerable().OrderBy(item => Convert.ToString(item, CultureInfo.InvariantCulture), StringComparer.InvariantCultureIgnoreCase);
            return Mark(ordered);
        }

        /// <summary>The items in the given order, each marked with whether more follow.</summary>
        public static IEnumerable<PageResult<T>> GetNextPageResults<T>(this IQueryable<T> source, OrderByDefinition<T> first, OrderByDefinition<T> second, SortOrder sortOrder)
        {
            IQueryable<T> ordered = source;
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
            var body = Expression.OrElse(Expression.Invoke(left, parameter), Expression.Invoke(right, parameter));
            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }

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
