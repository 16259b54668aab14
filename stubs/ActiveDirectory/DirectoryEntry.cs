// Stand-in for System.DirectoryServices.DirectoryEntry (Active Directory stand-in, see StandInDirectory.cs): an
// object of a stand-in directory by its LDAP:// path (LDAP://server, LDAP://server/DN or LDAP://server/RootDSE).
// As in ADSI, creating it does not bind; reading its properties or schema entry, or searching under it, does.
namespace System.DirectoryServices
{
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// An object of a directory, bound with the given credentials when first used.
    /// </summary>
    public class DirectoryEntry : IDisposable
    {
        private const string LdapPrefix = "LDAP://";

        private const string RootDse = "RootDSE";

        private readonly string _Server;

        private readonly string _Dn;

        private readonly string _Username;

        private readonly string _Password;

        private readonly AuthenticationTypes _AuthenticationType;

        private StandInDirectory _Directory;

        private StandInEntry _Entry;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryEntry"/> class.
        /// </summary>
        /// <param name="path">The LDAP:// path of the object.</param>
        /// <param name="username">The user who binds.</param>
        /// <param name="password">The user's password.</param>
        /// <param name="authenticationType">How to bind.</param>
        public DirectoryEntry(string path, string username, string password, AuthenticationTypes authenticationType)
        {
            var address = path ?? string.Empty;
            if (address.StartsWith(LdapPrefix, StringComparison.OrdinalIgnoreCase))
            {
                address = address.Substring(LdapPrefix.Length);
            }
            var slash = address.IndexOf('/');
            _Server = slash < 0 ? address : address.Substring(0, slash);
            _Dn = slash < 0 ? string.Empty : address.Substring(slash + 1);
            _Username = username;
            _Password = password;
            _AuthenticationType = authenticationType;
        }

        /// <summary>
        /// Gets the object's attributes; the root DSE's is highestCommittedUSN.
        /// </summary>
        public PropertyCollection Properties
        {
            get
            {
                Bind();
                return new PropertyCollection(_Entry.Attributes);
            }
        }

        /// <summary>
        /// Gets the schema entry of the object's class (its last objectClass value).
        /// </summary>
        public DirectoryEntry SchemaEntry
        {
            get
            {
                Bind();
                var schemaClass = _Entry.Values("objectClass").LastOrDefault() ?? "top";
                return new DirectoryEntry(LdapPrefix + _Server + "/schema/" + schemaClass, _Username, _Password, _AuthenticationType);
            }
        }

        /// <summary>
        /// Releases the bound object.
        /// </summary>
        public void Dispose()
        {
            _Directory = null;
            _Entry = null;
        }

        /// <summary>
        /// Binds at first use: reads the server's directory, checks the credentials and finds the object.
        /// </summary>
        internal StandInDirectory Bind()
        {
            if (_Directory == null)
            {
                var directory = StandInDirectory.Open(_Server);
                directory.Bind(_Username, _Password, _AuthenticationType);
                if (string.Equals(_Dn, RootDse, StringComparison.OrdinalIgnoreCase))
                {
                    _Entry = new StandInEntry(string.Empty);
                    _Entry.Set("highestCommittedUSN", directory.HighestCommittedUsn.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    _Entry = directory.Resolve(_Dn);
                }
                _Directory = directory;
            }
            return _Directory;
        }

        /// <summary>
        /// Gets the distinguished name of the bound object.
        /// </summary>
        internal string Dn
        {
            get
            {
                Bind();
                return _Entry.Dn;
            }
        }
    }
}
