using System;
using System.DirectoryServices;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Active Directory change detection check operation which is loaded
    /// using the plug-in mechanism.
    /// </summary>
    public class ADChangesPlugIn : ADChangesPlugInBase
    {
        private const string DefaultUsnChanged = "0";
        /// <summary>
        /// Matches entries of the configured filter whose uSNChanged is greater than the stored
        /// value, written as "not less or equal". For example, with filter "(objectClass=user)" and
        /// value 100 it gives "(&amp;(objectClass=user)(!(uSNChanged&lt;=100)))".
        /// </summary>
        private const string FilterTemplate = "(&{0}(!(uSNChanged<={1})))";

        private readonly IStoredValueCollection _StoredValueCollection;
        private readonly string _RootDsePath;
        private readonly string _Filter;
        /// <summary>
        /// These repeat the base fields because the base keeps its copies private, and
        /// CompleteExecute needs them to open the RootDSE entry.
        /// </summary>
        private readonly string _Username;
        private readonly string _Password;
        private readonly AuthenticationTypes _Authentication;
        private readonly bool _CheckTombstone;
        private readonly string _TombstoneFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADChangesPlugIn"/> class.
        /// </summary>
        /// <param name="storedValueCollection">Stored value collection.</param>
        /// <param name="path">Path to the Active Directory to check for changes.</param>
        /// <param name="rootDsePath">RootDSE path to obtain the maximum uSNChanged.</param>
        /// <param name="filter">A LDAP filter criteria for the Active Directory to check for changes.</param>
        /// <param name="username">Username to access the Active Directory.</param>
        /// <param name="password">Password to access the Active Directory.</param>
        /// <param name="authentication">Authentication type to access the Active Directory.</param>
        /// <param name="operationListId">Operation list id.</param>
        /// <param name="checkTombstone">Flag indicating if 'live' and tombstone Active Directory objects are checked for changes.</param>
        /// <param name="tombstoneFilter">A LDAP filter criteria for the Active Directory tombstone objects to check for changes.</param>
        public ADChangesPlugIn(IStoredValueCollection storedValueCollection, string path, string rootDsePath, string filter, string username, string password, AuthenticationTypes authentication, Guid operationListId, bool checkTombstone, string tombstoneFilter)
            : base(path, username, password, authentication, operationListId)
        {
            if (storedValueCollection == null)
            {
                throw new ArgumentNullException("storedValueCollection");
            }
            if (rootDsePath == null)
            {
                throw new ArgumentNullException("rootDsePath");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }
            _StoredValueCollection = storedValueCollection;
            _RootDsePath = rootDsePath;
            _Filter = filter;
            _Username = username;
            _Password = password;
            _Authentication = authentication;
            _CheckTombstone = checkTombstone;
            _TombstoneFilter = tombstoneFilter;
        }

        /// <summary>
        /// Overridden function which is called from the <see cref="ADChangesPlugInBase.Check()"/> function
        /// in order to access the <see cref="DirectorySearcher"/> results for further processing.
        /// </summary>
        /// <param name="searcher">The directory searcher to process the results from.</param>
        /// <returns>True, if changes have been detected, false if not.</returns>
        protected override bool GetChanges(DirectorySearcher searcher)
        {
            searcher.Asynchronous = true;
            // Reads the committed marker, not the pending one, so changes found but not yet
            // committed are detected again on the next check.
            var usnChanged = _StoredValueCollection.GetValueOrDefault<string>(ADUsnChangedKey);
            // With nothing committed yet the value 0 is used, so the first check reports a change
            // whenever any entry matches the filter.
            if (string.IsNullOrWhiteSpace(usnChanged))
            {
                usnChanged = DefaultUsnChanged;
            }
            searcher.Filter = CreateFilter(_Filter, usnChanged);
            // A single hit is enough to report changes, so FindOne is used instead of counting all
            // results.
            var findOne = searcher.FindOne();
            var changes = false;
            if (findOne != null)
            {
                changes = true;
            }
            else if (_CheckTombstone)
            {
                searcher.Tombstone = true;
                // The tombstone filter may be null because the constructor does not check it;
                // string.Format then inserts an empty string.
                searcher.Filter = CreateFilter(_TombstoneFilter, usnChanged);
                var findOneTombstone = searcher.FindOne();
                if (findOneTombstone != null)
                {
                    changes = true;
                }
            }
            return changes;
        }

        /// <summary>
        /// Overridden function which is called from the <see cref="ADChangesPlugInBase.Check()"/> function at the end
        /// in order to trigger some further processing. 
        /// </summary>
        /// <param name="changes">Indicated if changes have been detected.</param>
        protected override void CompleteExecute(bool changes)
        {
            // The pending marker is only moved forward when changes were found; with no changes
            // the pending value from an earlier run stays as it was.
            if (changes)
            {
                using (var directoryEntry = new DirectoryEntry(_RootDsePath, _Username, _Password, _Authentication))
                {
                    // Records the directory's highest committed USN as pending; the commit
                    // operation later copies it to the committed key, which the filter reads on
                    // the next check.
                    var highestCommittedUsn = directoryEntry.Properties["highestCommittedUSN"][0];
                    // A null property value falls back to 0, which makes the next check after
                    // commit match every entry again.
                    var highestCommittedUsnString = highestCommittedUsn == null ? DefaultUsnChanged : highestCommittedUsn.ToString();
                    _StoredValueCollection.SetValue(ADPendingUsnChangedKey, highestCommittedUsnString);
                }
            }
        }

        /// <summary>
        /// Creates the Active Directory usnChanged criteria filter based on a 'original' filter plus a 'usnChanged' token.
        /// </summary>
        /// <param name="filter">The 'original' filter.</param>
        /// <param name="usnChanged">The 'usnChanged' token.</param>
        /// <returns>The cobbled together usnChanged filter.</returns>
        private static string CreateFilter(string filter, string usnChanged)
        {
            return string.Format(FilterTemplate, filter, usnChanged);
        }
    }
}
