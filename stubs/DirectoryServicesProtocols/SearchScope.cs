// Stand-in for System.DirectoryServices.Protocols.SearchScope: the depth of an LDAP search.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// The depth of a search below its base; the values are the scopes of the LDAP protocol.
    /// </summary>
    public enum SearchScope
    {
        /// <summary>The base entry only.</summary>
        Base = 0,

        /// <summary>The base entry's immediate children.</summary>
        OneLevel = 1,

        /// <summary>The base entry and all entries below it.</summary>
        Subtree = 2,
    }
}
