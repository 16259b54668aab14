using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Active Directory synchronization based change detection operation which is loaded
    /// using the plug-in mechanism.
    /// </summary>
    public class ADSyncCommitPlugIn : ADChangesStoredValuesKeysBase, IOperation, IDisposable
    {
        private readonly IStoredValueCollection _StoredValueCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncCommitPlugIn"/> class.
        /// </summary>
        /// <param name="storedValueCollection">Stored value collection.</param>
        /// <param name="operationListId">Operation list id.</param>
        public ADSyncCommitPlugIn(IStoredValueCollection storedValueCollection, Guid operationListId)
            : base(operationListId)
        {
            if (storedValueCollection == null)
            {
                throw new ArgumentNullException("storedValueCollection");
            }
            _StoredValueCollection = storedValueCollection;
        }

        /// <summary>
        /// Instructs the object to perform its specific operation.
        /// </summary>
        public void Execute()
        {
            //// Save same AD cookie as completed cookie
            var adSyncPendingCookie = _StoredValueCollection.GetValueOrDefault<byte[]>(ADSyncPendingCookieKey);
            // With no pending cookie the committed cookie is left unchanged, so the next check
            // resumes from the last committed state.
            if (adSyncPendingCookie != null)
            {
                _StoredValueCollection.SetValue(ADSyncCookieKey, adSyncPendingCookie);
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ADSyncCommitPlugIn"/>.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
