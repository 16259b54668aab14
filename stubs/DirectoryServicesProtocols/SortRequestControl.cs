// Stand-in for System.DirectoryServices.Protocols.SortRequestControl: the server-side sort request control (RFC 2891).
namespace System.DirectoryServices.Protocols
{
    using System.Linq;

    /// <summary>
    /// Asks the server to sort the entries of a search. It is sent as critical, so a server that cannot sort refuses
    /// the search rather than answering in another order.
    /// </summary>
    public class SortRequestControl : DirectoryControl
    {
        private readonly SortKey[] _SortKeys;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortRequestControl"/> class.
        /// </summary>
        /// <param name="sortKeys">The keys to sort on, the first one first.</param>
        public SortRequestControl(params SortKey[] sortKeys)
        {
            if (sortKeys == null)
            {
                throw new ArgumentNullException("sortKeys");
            }

            _SortKeys = sortKeys;
        }

        internal override Novell.Directory.Ldap.LdapControl ToLdapControl()
        {
            var keys = _SortKeys.Select(key => new Novell.Directory.Ldap.Controls.LdapSortKey(key.AttributeName, key.ReverseOrder, key.MatchingRule));

            return new Novell.Directory.Ldap.Controls.LdapSortControl(keys.ToArray(), true);
        }
    }
}
