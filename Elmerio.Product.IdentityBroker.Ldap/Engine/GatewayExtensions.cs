using System;
using System.Collections.Generic;
using System.Globalization;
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
}
