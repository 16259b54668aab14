// Stand-in for System.DirectoryServices.Protocols.SearchResultEntry: one entry a search found.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// An entry of a <see cref="SearchResponse"/> with the attributes the server returned.
    /// </summary>
    public class SearchResultEntry
    {
        internal SearchResultEntry(Novell.Directory.Ldap.LdapEntry entry)
        {
            DistinguishedName = entry.DN;
            Attributes = new SearchResultAttributeCollection(entry.getAttributeSet());
        }

        /// <summary>
        /// Gets the entry's DN.
        /// </summary>
        public string DistinguishedName { get; private set; }

        /// <summary>
        /// Gets the entry's attributes by name.
        /// </summary>
        public SearchResultAttributeCollection Attributes { get; private set; }
    }
}
