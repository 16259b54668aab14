/*
 * Builds the optional NAME, DESC and keyword-list clauses of schema definitions. Each clause
 * starts with a space, or is an empty string when there is nothing to write, so callers can append
 * the results unconditionally.
 */
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Builds the quoted parts of schema definitions.</summary>
    internal static class SchemaEncoding
    {
        public static string Names(IEnumerable<string> names)
        {
            var list = names.Where(name => !string.IsNullOrEmpty(name)).ToList();
            if (list.Count == 0) return string.Empty;
            // One name gives NAME 'cn'. Two give NAME ( 'cn' 'commonName' ), with the quoted names
            // separated by spaces.
            return list.Count == 1 ? " NAME '" + list[0] + "'" : " NAME ( " + string.Join(" ", list.Select(name => "'" + name + "'")) + " )";
        }

        public static string List(string keyword, IEnumerable<string> items)
        {
            var list = items.Where(item => !string.IsNullOrEmpty(item)).ToList();
            if (list.Count == 0) return string.Empty;
            // List items are not quoted and are separated by $, as in SUP ( a $ b ); empty items
            // are dropped first.
            return list.Count == 1 ? " " + keyword + " " + list[0] : " " + keyword + " ( " + string.Join(" $ ", list) + " )";
        }

        public static string Description(string description)
        {
            return string.IsNullOrEmpty(description) ? string.Empty : " DESC '" + description + "'";
        }
    }
}
