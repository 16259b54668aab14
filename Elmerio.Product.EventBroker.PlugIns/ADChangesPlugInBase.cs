using System;
using System.DirectoryServices;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The common base class for an Active Directory change detection check operation that is loaded
    /// using the plug-in mechanism.
    /// </summary>
    public abstract class ADChangesPlugInBase : ADChangesStoredValuesKeysBase, ICheckOperation, IDisposable
    {
        private readonly string _Path;
        private readonly string _Username;
        private readonly string _Password;
        private readonly AuthenticationTypes _Authentication;

        /// <summary>
        /// Overrideable function which is called from the <see cref="Check()"/> function
        /// in order to access the <see cref="DirectorySearcher"/> results for further processing.
        /// </summary>
        /// <param name="searcher">Directory searcher</param>
        /// <returns>True, if changes have been detected, false if not.</returns>
        protected abstract bool GetChanges(DirectorySearcher searcher);

        /// <summary>
        /// Overrideable function which is called from the <see cref="Check()"/> function at the end
        /// in order to trigger some further processing. 
        /// </summary>
        /// <param name="changes">Indicated if changes have been detected.</param>
        protected abstract void CompleteExecute(bool changes);

        /// <summary>
        /// Initializes a new instance of the <see cref="ADChangesPlugInBase"/> class.
        /// </summary>
        /// <param name="path">Path to the Active Directory.</param>
        /// <param name="username">Username to access the Active Directory.</param>
        /// <param name="password">Password to access the Active Directory.</param>
        /// <param name="authentication">Authentication type to access the Active Directory.</param>
        /// <param name="operationListId">Operation list id.</param>
        protected ADChangesPlugInBase(string path, string username, string password, AuthenticationTypes authentication, Guid operationListId)
            : base(operationListId)
        {
            // The null checks run after the base constructor has already built the keys, so a null
            // path still throws, just later.
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }
            _Path = path;
            _Username = username;
            _Password = password;
            _Authentication = authentication;
        }

        /// <summary>
        /// Instructs the object to perform its check operation.
        /// </summary>
        public bool Check()
        {
            // The searcher and its entry are disposed before CompleteExecute runs, so derived
            // classes must not keep them past GetChanges.
            bool changes;
            // A new directory connection is opened on every call to Check; no connection is held
            // between checks.
            using (var directoryEntry = new DirectoryEntry(_Path, _Username, _Password, _Authentication))
            {
                using (var searcher = new DirectorySearcher(directoryEntry))
                {
                    changes = GetChanges(searcher);
                }
            }
            // CompleteExecute runs only when GetChanges returned without throwing; an exception
            // from the search skips it and propagates out of Check.
            CompleteExecute(changes);
            return changes;
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ADChangesPlugInBase"/>.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
