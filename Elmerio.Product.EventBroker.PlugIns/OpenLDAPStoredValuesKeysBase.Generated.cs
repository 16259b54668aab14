namespace Elmerio.Product.EventBroker {
    using System;
    using System.Diagnostics.CodeAnalysis;


    /// <inheritdoc/>
    public abstract class OpenLDAPStoredValuesKeysBase {

        private const string LDAPPendingModifiedValueName = "LDAPPendingModified";
        private const string LDAPModifiedValueName = "LDAPModified";

        /// <summary>
        /// The LDAP pending modified name value collection key.
        /// </summary>
        protected readonly global::ZenmeDor.GroupedNameValueCollectionKey LDAPPendingModifiedKey;
        /// <summary>
        /// The LDAP modified name value collection key.
        /// </summary>
        protected readonly global::ZenmeDor.GroupedNameValueCollectionKey LDAPModifiedKey;

        /// <inheritdoc/>
        protected OpenLDAPStoredValuesKeysBase(global::System.Guid operationListId) {
            // Both keys share the operation list id as their group, so every operation list keeps
            // its own pending and committed timestamps and lists never overwrite each other's
            // progress.
            this.LDAPPendingModifiedKey = new global::ZenmeDor.GroupedNameValueCollectionKey(operationListId.ToString(), LDAPPendingModifiedValueName);
            this.LDAPModifiedKey = new global::ZenmeDor.GroupedNameValueCollectionKey(operationListId.ToString(), LDAPModifiedValueName);
        }
    }
}
