// Stand-in for Active Directory as System.DirectoryServices reaches it; Active Directory cannot run here.
// Each server is an LDIF change log (RFC 2849: add, modify and delete records; a record without changetype adds)
// named <server>.ldif, in lower case, in the folder the AD_STANDIN_FOLDER environment variable names (by default
// ActiveDirectory in the temporary folder). The log is read again at each bind, so records another process appends
// are seen at the next one. Replaying it, the directory gives each record the next update sequence number, which
// becomes the object's uSNChanged; the root DSE's highestCommittedUSN is the last one given. A deleted object becomes
// a tombstone (isDeleted TRUE) in CN=Deleted Objects of its domain. A bind names an object (its distinguished name,
// sAMAccountName, DOMAIN\sAMAccountName or userPrincipalName) and one of its userPassword values; LDAP://server
// alone names the domain object (the one whose DN has only DC= parts). Failures are the COMExceptions ADSI gives
// (server not operational, no such object, wrong user name or password); a faulty record fails every bind.
// ZenmeDor.IO's LDIFReaderFunctions reads the log.
namespace System.DirectoryServices
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using ZenmeDor.IO;

    /// <summary>
    /// One server's directory, replayed from its change log.
    /// </summary>
    internal sealed class StandInDirectory
    {
        public const string FolderVariable = "AD_STANDIN_FOLDER";

        private const string UsnChanged = "uSNChanged";

        private readonly List<StandInEntry> _Entries = new List<StandInEntry>();

        private readonly string _File;

        private StandInDirectory(string file)
        {
            _File = file;
        }

        public long HighestCommittedUsn { get; private set; }

        public static StandInDirectory Open(string server)
        {
            var folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "ActiveDirectory");
            }
            var directory = new StandInDirectory(Path.Combine(folder, server.ToLowerInvariant() + ".ldif"));
            StreamReader reader;
            try
            {
                reader = new StreamReader(new FileStream(directory._File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));
            }
            catch (IOException)
            {
                throw Error(0x8007203A, "The server is not operational.");
            }
            using (reader)
            {
                // Each record is read as a DN and its pairs, "changetype" (if any) first and "-" kept as a pair.
                while (!reader.EndOfStream)
                {
                    directory.Apply(LDIFReaderFunctions.GetLDIFFullObjectFromBlock(reader, (lines, dn) => LDIFReaderFunctions.GetLdifPairs(lines, (objectClass, key) => true).ToList()));
                }
            }
            return directory;
        }

        public static COMException Error(uint code, string message)
        {
            return new COMException(message, unchecked((int)code));
        }

        /// <summary>
        /// Checks the credentials of a bind; an anonymous bind gives none.
        /// </summary>
        public void Bind(string username, string password, AuthenticationTypes authentication)
        {
            if ((authentication & AuthenticationTypes.Anonymous) != 0)
            {
                return;
            }
            username = username ?? string.Empty;
            var accountName = username.Substring(username.IndexOf('\\') + 1);
            var account = _Entries.FirstOrDefault(entry => !entry.IsDeleted && (SameDn(entry.Dn, username)
                || entry.Values("sAMAccountName").Contains(accountName, StringComparer.OrdinalIgnoreCase)
                || entry.Values("userPrincipalName").Contains(username, StringComparer.OrdinalIgnoreCase)));
            if (account == null || !account.Values("userPassword").Contains(password ?? string.Empty))
            {
                throw Error(0x8007052E, "The user name or password is incorrect.");
            }
        }

        /// <summary>
        /// The live object of a distinguished name; an empty one names the domain (the default naming context).
        /// </summary>
        public StandInEntry Resolve(string dn)
        {
            var entry = _Entries.FirstOrDefault(candidate => !candidate.IsDeleted && (dn.Length == 0
                ? Normalize(candidate.Dn).Split(',').All(part => part.StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                : SameDn(candidate.Dn, dn)));
            if (entry == null)
            {
                throw Error(0x80072030, "There is no such object on the server.");
            }
            return entry;
        }

        /// <summary>
        /// The objects at or under the base that match the filter and changed after the given update sequence number;
        /// tombstones only when asked for.
        /// </summary>
        public List<StandInEntry> Search(string baseDn, string filter, bool tombstones, long changedAfter)
        {
            var match = LdapFilter.Parse(filter);
            var under = Normalize(baseDn);
            return _Entries.Where(entry => (tombstones || !entry.IsDeleted)
                && (SameDn(entry.Dn, under) || Normalize(entry.Dn).EndsWith("," + under, StringComparison.OrdinalIgnoreCase))
                && long.Parse(entry.Values(UsnChanged).First(), CultureInfo.InvariantCulture) > changedAfter
                && match.Matches(entry)).ToList();
        }

        private static string Normalize(string dn)
        {
            return Regex.Replace(dn.Trim(), @"\s*([,=+])\s*", "$1");
        }

        private static bool SameDn(string dn, string other)
        {
            return string.Equals(Normalize(dn), Normalize(other), StringComparison.OrdinalIgnoreCase);
        }

        private InvalidDataException Invalid(string message)
        {
            return new InvalidDataException(_File + ": " + message);
        }

        private void Apply(LDIFFullObject record)
        {
            string dn = record.DN;
            var changes = record.LDIFPairs.ToList();
            var changeType = "add";
            if (changes.Count > 0 && changes[0].Key.Equals("changetype", StringComparison.OrdinalIgnoreCase))
            {
                changeType = changes[0].Value.Trim().ToLowerInvariant();
                changes.RemoveAt(0);
            }
            var usn = HighestCommittedUsn + 1;
            var entry = _Entries.FirstOrDefault(candidate => !candidate.IsDeleted && SameDn(candidate.Dn, dn));
            if (changeType == "add")
            {
                if (entry != null)
                {
                    throw Invalid(dn + " already exists");
                }
                entry = new StandInEntry(dn);
                changes.ForEach(change => entry.Add(change.Key, change.Value));
                _Entries.Add(entry);
            }
            else if (entry == null)
            {
                throw Invalid(dn + " does not exist");
            }
            else if (changeType == "modify")
            {
                Modify(entry, changes);
            }
            else if (changeType == "delete")
            {
                var parts = Normalize(dn).Split(',');
                entry.Dn = "CN=" + parts[0].Substring(parts[0].IndexOf('=') + 1) + "\\0ADEL:" + usn + ",CN=Deleted Objects,"
                    + string.Join(",", parts.SkipWhile(part => !part.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)));
                entry.Set("isDeleted", "TRUE");
            }
            else
            {
                throw Invalid("changetype " + changeType + " is not kept by the stand-in");
            }
            entry.Set(UsnChanged, usn.ToString(CultureInfo.InvariantCulture));
            HighestCommittedUsn = usn;
        }

        /// <summary>
        /// Applies the add, replace and delete parts of a modify record, each ended by "-".
        /// </summary>
        private void Modify(StandInEntry entry, IEnumerable<KeyValuePair<string, string>> changes)
        {
            string operation = null;
            string attribute = null;
            var valued = false;
            foreach (var change in changes.Concat(new[] { new KeyValuePair<string, string>("-", null) }))
            {
                if (change.Key == "-")
                {
                    if (operation == "delete" && !valued)
                    {
                        entry.Attributes.Remove(attribute);
                    }
                    operation = null;
                }
                else if (operation == null)
                {
                    operation = change.Key.ToLowerInvariant();
                    attribute = change.Value.Trim();
                    valued = false;
                    if (operation == "replace")
                    {
                        entry.Attributes.Remove(attribute);
                    }
                    else if (operation != "add" && operation != "delete")
                    {
                        throw Invalid("not a modify operation: " + change.Key);
                    }
                }
                else
                {
                    valued = true;
                    List<string> values;
                    if (operation != "delete")
                    {
                        entry.Add(attribute, change.Value);
                    }
                    else if (entry.Attributes.TryGetValue(attribute, out values))
                    {
                        values.Remove(change.Value);
                    }
                }
            }
        }
    }
}
