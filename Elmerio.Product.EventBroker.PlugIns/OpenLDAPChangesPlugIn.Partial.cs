/*
 * Detects directory entries changed since a stored time. Check reads the last committed
 * modifyTimeStamp from the stored value collection and builds a filter that keeps only entries
 * matching the configured filter and newer than that time. It then asks the server for the single
 * newest match, using a descending server-side sort. When a match is found it returns true and
 * records that entry's timestamp under the pending key, leaving the committed time untouched. The
 * commit operation later copies the pending value over the committed one.
 */
namespace Elmerio.Product.EventBroker {
    using System;
    using System.DirectoryServices.Protocols;
    using System.Security.Cryptography.X509Certificates;
    using ZenmeDor;


    /// <inheritdoc/>
    public class OpenLDAPChangesPlugIn : OpenLDAPPlugInBase, ICheckOperation {

        /// <summary>
        /// Requested as the only returned attribute and also used as the sort key, so the one
        /// returned entry carries the timestamp that gets stored.
        /// </summary>
        private const String ModifyTimeStampAttribute = "modifyTimeStamp";
        /// <summary>
        /// Ordering rule handed to the sort key; the constant's name gives the rule it identifies.
        /// </summary>
        private const String CaseIgnoreOrderingMatchOid = "2.5.13.3";
        /// <summary>
        /// Entries qualify when they match the configured filter and are strictly newer than the
        /// stored time. For a stored value of 20240101000000Z this becomes
        /// (&amp;(objectClass=*)(!(modifyTimeStamp&lt;=20240101000000Z))) when the configured filter
        /// is (objectClass=*).
        /// </summary>
        private const String FilterTemplate = "(&{0}(!(modifyTimeStamp<={1})))";
        /// <summary>
        /// Substituted when no committed time exists or it is empty, so the filter still has a
        /// value to compare against on the first check.
        /// </summary>
        private const String DefaultModifiedValue = "00000101000000Z";

        private readonly String _DistinguishedName;
        /// <summary>
        /// Inserted verbatim into the template, so it must be a complete parenthesized filter.
        /// </summary>
        private readonly String _Filter;
        private readonly SearchScope _SearchScope;
        private readonly IStoredValueCollection _StoredValueCollection;

        /// <inheritdoc/>
        public OpenLDAPChangesPlugIn(String server, String userName, String password, AuthType authType, X509Certificate certificate, String dn, String filter, SearchScope searchScope, IStoredValueCollection storedValueCollection, Guid operationListId) 
            : base (server, userName, password, authType, certificate, operationListId) {
            if (dn == null) {
                throw new ArgumentNullException("dn");
            }
            if (filter == null) {
                throw new ArgumentNullException("filter");
            }
            if (storedValueCollection == null) {
                throw new ArgumentNullException("storedValueCollection");
            }
            _DistinguishedName = dn;
            _Filter = filter;
            _SearchScope = searchScope;
            _StoredValueCollection = storedValueCollection;
        }

        /// <inheritdoc/>
        public bool Check() {
            // A missing value comes back as null, which CreateFilter replaces with the default
            // time.
            var ldapModified = _StoredValueCollection.GetValueOrDefault<String>(LDAPModifiedKey);
            var filter = CreateFilter(_Filter, ldapModified);
            // The sort's reverse flag orders matches newest first, and SizeLimit 1 keeps just that
            // entry. For example, matches stamped 20240103120000Z and 20240105080000Z yield only
            // the second.
            var request = new SearchRequest(_DistinguishedName, filter, _SearchScope, ModifyTimeStampAttribute) {
                SizeLimit = 1,
                Controls = {
                    new SortRequestControl(new SortKey(ModifyTimeStampAttribute, CaseIgnoreOrderingMatchOid, true)) {
                        ServerSide = true
                    }
                }
            };
            var response = (SearchResponse)this.Connection.SendRequest(request);
            if (response == null) {
                throw new Exception(OpenLDAPPlugInResources.MissingResponseError);
            }
            var result = false;
            // Any match makes the result true, even when the entry lacks a readable timestamp; in
            // that case the pending value keeps whatever it held before.
            if (response.Entries.Count > 0) {
                result = true;
                var entry = response.Entries[0];
                if (entry != null) {
                    var atributeValue = entry.Attributes[ModifyTimeStampAttribute];
                    if ((atributeValue != null) && (atributeValue.Count > 0)) {
                        var modified = atributeValue[0];
                        if (modified != null) {
                            // Store top modified result.
                            _StoredValueCollection.SetValue<String>(LDAPPendingModifiedKey, Convert.ToString(modified));
                        }
                    }
                }
            }
            return result;
        }

        static private String CreateFilter(String filter, String modifiedValue) {
            return String.Format(FilterTemplate, filter, String.IsNullOrEmpty(modifiedValue) ? DefaultModifiedValue : modifiedValue);
        }
    }
}
