// Stand-in for System.DirectoryServices.Protocols.SearchResultAttributeCollection: the attributes of a search result entry.
namespace System.DirectoryServices.Protocols
{
    using System.Collections.Generic;

    /// <summary>
    /// The attributes of a <see cref="SearchResultEntry"/>, found by name whatever its case.
    /// </summary>
    public class SearchResultAttributeCollection
    {
        private readonly Dictionary<string, DirectoryAttribute> _Attributes = new Dictionary<string, DirectoryAttribute>(StringComparer.OrdinalIgnoreCase);

        internal SearchResultAttributeCollection(Novell.Directory.Ldap.LdapAttributeSet attributes)
        {
            foreach (Novell.Directory.Ldap.LdapAttribute attribute in attributes)
            {
                _Attributes[attribute.Name] = new DirectoryAttribute(attribute.Name, attribute.StringValueArray);
            }
        }

        /// <summary>
        /// Gets the attribute of the given name, or <c>null</c> when the entry came without it.
        /// </summary>
        /// <param name="attributeName">The attribute's name.</param>
        public DirectoryAttribute this[string attributeName]
        {
            get
            {
                DirectoryAttribute attribute;
                return _Attributes.TryGetValue(attributeName, out attribute) ? attribute : null;
            }
        }
    }
}
