namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor.IO;

    /// <summary>
    /// Whether field names can be written as LDAP attribute names (RFC 2849/4512: a letter, then
    /// letters, digits and hyphens).
    /// </summary>
    public static class LdifFieldNameExtensions
    {
        /// <summary>
        /// Tells whether any of the field names is not a legal LDAP attribute name.
        /// </summary>
        public static bool IsNotLDIFCompliant(this IEnumerable<GroupedNameValueCollectionKey> fieldNames)
        {
            if (fieldNames == null)
            {
                throw new ArgumentNullException("fieldNames");
            }

            return fieldNames.Any(fieldName => fieldName == null || string.IsNullOrEmpty(fieldName.ToString())
                || LdapAttributeDescription.IsInvalidLdapAttributeName(fieldName.ToString()));
        }
    }
}
