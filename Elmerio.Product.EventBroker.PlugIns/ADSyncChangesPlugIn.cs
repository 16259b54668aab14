using System;
using System.DirectoryServices;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Active Directory synchronization based change detection check operation which is loaded
    /// using the plug-in mechanism.
    /// </summary>
    public class ADSyncChangesPlugIn : ADChangesPlugInBase
    {
        /// <summary>
        /// The same options must be used when a stored cookie is resumed, so they are kept in one
        /// constant for both constructor forms.
        /// </summary>
        private const DirectorySynchronizationOptions SynchronizationOptions = DirectorySynchronizationOptions.ObjectSecurity | DirectorySynchronizationOptions.PublicDataOnly | DirectorySynchronizationOptions.IncrementalValues;

        private readonly IStoredValueCollection _StoredValueCollection;
        private readonly string _Filter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncChangesPlugIn"/> class.
        /// </summary>
        /// <param name="storedValueCollection">Stored value collection.</param>
        /// <param name="path">Path to the AD Directory.</param>
        /// <param name="filter">A LDAP filter criteria for the AD Directory.</param>
        /// <param name="username">Username to access the AD Directory.</param>
        /// <param name="password">Password to access the AD Directory.</param>
        /// <param name="authentication">Authentication type to access the AD Directory.</param>
        /// <param name="operationListId">Operation list id.</param>
        public ADSyncChangesPlugIn(IStoredValueCollection storedValueCollection, string path, string filter, string username, string password, AuthenticationTypes authentication, Guid operationListId)
            : base(path, username, password, authentication, operationListId)
        {
            if (storedValueCollection == null)
            {
                throw new ArgumentNullException("storedValueCollection");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            _StoredValueCollection = storedValueCollection;
            _Filter = filter;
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
            // The filter is used exactly as configured; the synchronization cookie alone limits
            // results to changes since it was issued.
            searcher.Filter = _Filter;
            searcher.DirectorySynchronization = GetDirectorySynchronization();
            var changes = false;
            int count;
            // The results are read through and counted completely before the cookie is fetched, so
            // the fetched cookie reflects this whole search.
            using (var searchResultCollection = searcher.FindAll())
            {
                count = searchResultCollection.Count;
            }
            // Any result, even one, counts as a change; the first search with no stored cookie
            // returns every matching entry.
            if (count > 0)
            {
                changes = true;
            }
            byte[] cookie;
            try
            {
                // The fetched cookie is stored only as pending; the committed cookie changes only
                // when the commit operation runs, so a failed run repeats the same changes.
                cookie = searcher.DirectorySynchronization.GetDirectorySynchronizationCookie();
            }
            catch (ArgumentNullException)
            {
                // A null cookie is reported as a configuration error instead of being stored.
                throw new ElmerioConfigurationException(OperationResources.ADSyncChangesNullCookieExceptionMessage);
            }
            // The pending cookie is saved even when nothing changed, so a commit then moves the
            // committed cookie forward all the same.
            _StoredValueCollection.SetValue(ADSyncPendingCookieKey, cookie);
            return changes;
        }

        /// <summary>
        /// Overridden function which is called from the <see cref="ADChangesPlugInBase.Check()"/> function at the end
        /// in order to trigger some further processing. 
        /// </summary>
        /// <param name="changes">Indicated if changes have been detected.</param>
        protected override void CompleteExecute(bool changes)
        {
        }

        /// <summary>
        /// Returns a <see cref="DirectorySynchronization"/> with the cookie stored under <see cref="ADChangesStoredValuesKeysBase.ADSyncCookieKey"/> or an 
        /// empty <see cref="DirectorySynchronization"/>, if the cookie is 'null'. 
        /// </summary>
        /// <returns>A <see cref="DirectorySynchronization"/> with the cookie stored under <see cref="ADChangesStoredValuesKeysBase.ADSyncCookieKey"/> or an 
        /// empty <see cref="DirectorySynchronization"/>, if the cookie is 'null'.</returns>
        private DirectorySynchronization GetDirectorySynchronization()
        {
            // No cookie is stored before the first commit, and the search then starts from scratch
            // without one.
            var cookie = _StoredValueCollection.GetValueOrDefault<byte[]>(ADSyncCookieKey);
            if (cookie == null)
            {
                return new DirectorySynchronization(SynchronizationOptions);
            }
            return new DirectorySynchronization(SynchronizationOptions, cookie);
        }
    }
}
