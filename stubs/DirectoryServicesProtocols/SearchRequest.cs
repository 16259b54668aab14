// Stand-in for System.DirectoryServices.Protocols.SearchRequest: an LDAP search.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// A search below a base entry for the entries that match a filter.
    /// </summary>
    public class SearchRequest : DirectoryRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchRequest"/> class.
        /// </summary>
        /// <param name="distinguishedName">The DN of the search's base.</param>
        /// <param name="ldapFilter">The filter (RFC 4515).</param>
        /// <param name="searchScope">The depth of the search.</param>
        /// <param name="attributeList">The attributes to return; none for all user attributes.</param>
        public SearchRequest(string distinguishedName, string ldapFilter, SearchScope searchScope, params string[] attributeList)
        {
            if (distinguishedName == null)
            {
                throw new ArgumentNullException("distinguishedName");
            }

            if (ldapFilter == null)
            {
                throw new ArgumentNullException("ldapFilter");
            }

            DistinguishedName = distinguishedName;
            Filter = ldapFilter;
            Scope = searchScope;
            Attributes = attributeList;
        }

        /// <summary>
        /// Gets or sets the most entries the server is to return; 0 for no limit.
        /// </summary>
        public int SizeLimit { get; set; }

        internal string DistinguishedName { get; private set; }

        internal string Filter { get; private set; }

        internal SearchScope Scope { get; private set; }

        internal string[] Attributes { get; private set; }
    }
}
