/*
 * Commits the timestamp found by the last change check. Execute copies the pending value into the
 * committed key for the same operation list, so the next check only reports entries newer than it.
 * When no pending value exists, the committed time stays as it was.
 */
namespace Elmerio.Product.EventBroker {
    using System;
    using ZenmeDor;


    /// <inheritdoc/>
    public class OpenLDAPCommitPlugIn : OpenLDAPStoredValuesKeysBase, IOperation {

        /// <summary>
        /// The stored values collection.
        /// </summary>
        private readonly IStoredValueCollection _StoredValueCollection;

        /// <inheritdoc/>
        public OpenLDAPCommitPlugIn(IStoredValueCollection storedValueCollection, Guid operationListId)
            : base(operationListId) {
            if (storedValueCollection == null) {
                throw new ArgumentNullException("storedValueCollection");
            }
            _StoredValueCollection = storedValueCollection;
        }

        #region IOperation Members

        /// <inheritdoc/>
        public void Dispose() {
            // Nothing to dispose.
        }

        /// <inheritdoc/>
        public void Execute() {
            // Keys are scoped by the operation list id, so this reads only values written under
            // the same list.
            var modified = _StoredValueCollection.GetValueOrDefault<String>(LDAPPendingModifiedKey);
            if (modified != null) {
                _StoredValueCollection.SetValue(LDAPModifiedKey, modified);
            }
        }

        #endregion
    }
}
