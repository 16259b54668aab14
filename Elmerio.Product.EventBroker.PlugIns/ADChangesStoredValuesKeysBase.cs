/*
 * Builds the four stored-value keys shared by the change check and commit plug-ins, each grouped
 * under the operation list id. Checks write the pending USN or synchronization cookie, and commits
 * copy that pending value to the completed key that the next check reads.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public abstract class ADChangesStoredValuesKeysBase
    {
        private const string ADSyncPendingCookieValueName = "ADSyncPendingCookie";
        private const string ADSyncCookieValueName = "ADSyncCookie";
        private const string ADPendingUsnChangedValueName = "ADSyncPendingUsnChanged";
        private const string ADUsnChangedValueName = "ADSyncUsnChanged";

        protected readonly GroupedNameValueCollectionKey ADSyncPendingCookieKey;
        protected readonly GroupedNameValueCollectionKey ADSyncCookieKey;
        protected readonly GroupedNameValueCollectionKey ADPendingUsnChangedKey;
        protected readonly GroupedNameValueCollectionKey ADUsnChangedKey;

        protected ADChangesStoredValuesKeysBase(Guid operationListId)
        {
            // Every key uses the operation list id's string form as its group, so operation lists
            // with different ids get different keys for the same value name.
            ADSyncPendingCookieKey = new GroupedNameValueCollectionKey(operationListId.ToString(), ADSyncPendingCookieValueName);
            ADSyncCookieKey = new GroupedNameValueCollectionKey(operationListId.ToString(), ADSyncCookieValueName);
            ADPendingUsnChangedKey = new GroupedNameValueCollectionKey(operationListId.ToString(), ADPendingUsnChangedValueName);
            ADUsnChangedKey = new GroupedNameValueCollectionKey(operationListId.ToString(), ADUsnChangedValueName);
        }
    }
}
