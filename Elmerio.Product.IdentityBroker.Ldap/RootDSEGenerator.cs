/*
 * Builds the root DSE search entry, holding only those requested attributes it knows, each added
 * by a method looked up by name in a case-insensitive table. Most values are fixed; the vendor
 * values come from branding, naming contexts from the adapter list, and lastChangeNumber from the
 * change log through a cache. The cache moves from Stale to Updating while a load runs and to
 * Fresh once the value is stored, and reflect-completed events that report changes set it back to
 * Stale. The constructor subscribes to those events and Dispose unsubscribes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Notification;
using Elmerio.IdentityBroker;
using Elmerio.IdentityBroker.Configuration.Extensions;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class RootDSEGenerator : IRootDSEGenerator, INotificationSink<IAdapterReflectChangedEntitiesCompletedEvent>
    {
        // Status of the cached last change number
        private enum CacheStatus
        {
            Stale,
            Updating,
            Fresh
        };
        private readonly IElmerioBranding _Branding;
        private readonly IAdapterEngine _AdapterEngine;
        private readonly IChangeLogEngine _ChangeLogEngine;
        /// <summary>
        /// Maps an attribute name to the method that adds that attribute and its values to the
        /// result dictionary.
        /// </summary>
        private readonly IDictionary<string, Action<IDictionary<string, IEnumerable<string>>>> _ActionList;

        private readonly INotificationMessageService _MessageService;

        /// <summary>
        /// Static, so one value is shared by every instance; it stays null until a load succeeds.
        /// </summary>
        private static Nullable<Int64> _LastChangeNumberCache = null;

        private readonly object _LastChangeNumberCacheStatusLock = new object();

        /// <summary>
        /// Starts as Stale, so the first request for lastChangeNumber triggers a load.
        /// </summary>
        private static CacheStatus _LastChangeNumberCacheStatus = CacheStatus.Stale;

        /// <summary>
        /// How long the waiting thread gives the loader before marking the cache Stale again; the
        /// loader itself is not stopped.
        /// </summary>
        private readonly TimeSpan _CacheUpdateThreadTimeout = TimeSpan.FromMinutes(5);

        public RootDSEGenerator(INotificationMessageService messageService, IElmerioBranding branding, IAdapterEngine adapterEngine, IChangeLogEngine changeLogEngine)
        {
            if (messageService == null)
                throw new ArgumentNullException("messageService");
            if (branding == null)
                throw new ArgumentNullException("branding");
            if (adapterEngine == null)
                throw new ArgumentNullException("adapterEngine");
            if (changeLogEngine == null)
                throw new ArgumentNullException("changeLogEngine");

            this._Branding = branding;
            this._AdapterEngine = adapterEngine;
            this._ChangeLogEngine = changeLogEngine;
            this._MessageService = messageService;

            
            // The ignore-case comparer lets a request for "VENDORNAME" find AddVendorName.
            _ActionList = new Dictionary<string, Action<IDictionary<string, IEnumerable<string>>>>(StringComparer.InvariantCultureIgnoreCase)
            {
                {"objectClass", AddObjectClass},
                {"vendorName", AddVendorName},
                {"supportedControl", AddSupportedControl},
                {"supportedFeatures", AddSupportedFeatures},
                {"supportedExtension", AddSupportedExtension},
                {"vendorVersion", AddVendorVersion},
                {"namingContexts", AddNamingContexts},
                {"changeLog", AddChangeLogEntry},
                {"subschemaSubentry", AddSubSchemaSubentry},
                {"supportedLDAPVersion", AddSupportedLdapVersion},
                {"lastChangeNumber", AddLastChangeNumber}
            };

            _MessageService.Subscribe<IAdapterReflectChangedEntitiesCompletedEvent>(this);
        }

        public void Notify(IAdapterReflectChangedEntitiesCompletedEvent message)
        {
            // Only reflect runs that changed something invalidate the number; a run with a
            // ChangesSum of zero leaves a Fresh cache in place.
            if (message.Report.ChangesSum > 0)
            {
                lock (_LastChangeNumberCacheStatusLock)
                {
                    _LastChangeNumberCacheStatus = CacheStatus.Stale;
                }
            }
        }

        public void Dispose()
        {
            _MessageService.Unsubscribe<IAdapterReflectChangedEntitiesCompletedEvent>(this);
        }

        public IRfcSearchResultEntry BuildRootDseEntry(HashSet<string> attributes)
        {
            // Copying into an ignore-case set merges names that differ only in case. With
            // {"vendorName", "VendorName"} under an ordinal comparer, both would run AddVendorName
            // and the second Add of "vendorName" would throw on a duplicate key.
            if (!attributes.Comparer.Equals(StringComparer.InvariantCultureIgnoreCase))
            {
                var newAttributes = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                newAttributes.AddRange(attributes);
                attributes = newAttributes;
            }

            var resultAttributes = new Dictionary<string, IEnumerable<string>>();

            // Under LDAP, an attribute list holding only "1.1" asks for no attributes, so an entry
            // with no attributes is returned. When "1.1" is mixed with other names it is simply
            // skipped below.
            if (attributes.Count == 1 && attributes.Contains("1.1"))
            {
                return new RfcSearchResultEntry(string.Empty, resultAttributes);
            }
            
            // Names with no entry in the table, such as "*" or "+", are skipped without error, and
            // an empty set yields an entry with no attributes.
            foreach (var attribute in attributes)
            {
                Action<IDictionary<string, IEnumerable<string>>> action;

                if (_ActionList.TryGetValue(attribute, out action))
                    action(resultAttributes);
            }

            // The root DSE has an empty distinguished name.
            return new RfcSearchResultEntry(string.Empty, resultAttributes);
        }

        private IChangeLogContext ChangeLogContext
        {
            // Each read creates a new context, which the caller must dispose.
            get { return _ChangeLogEngine.CreateComponent(null); }
        }

        /// <summary>
        /// This is a lazy iterator, so the adapter list is read when the attribute's values are
        /// enumerated, not when the attribute is added.
        /// </summary>
        private IEnumerable<string> BuildNamingContext()
        {
            yield return "DC=IdentityBroker";
            yield return "cn=schema";
            foreach (var item in _AdapterEngine.AdapterRepository.GetAdapters())
            {
                yield return string.Format(LDAPEngineResources.NamingContextFormat,
                    item.Configuration.ContainerName, "DC=IdentityBroker");
            }
        }

        private void AddObjectClass(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("objectClass", new[] { "top", "ldapRootDSE" });
        }

        private void AddVendorName(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("vendorName", new[] { _Branding.FullCompanyName });
        }

        private void AddSupportedControl(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("supportedControl", new[] { "1.2.826.0.1050.11.2.1", "1.2.840.113556.1.4.319", "1.3.6.1.4.1.4203.1.10.1" });
        }

        private void AddSupportedFeatures(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("supportedFeatures", new[] { "1.3.6.1.4.1.4203.1.5.3", "1.3.6.1.1.17.7" });
        }

        private void AddSupportedExtension(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("supportedExtension", new[]
            {
                "1.3.6.1.1.17.1", "1.3.6.1.1.17.2", "1.3.6.1.1.17.5", "1.3.6.1.1.17.6","1.3.6.1.1.17.3", "1.3.6.1.1.17.4"
            });
        }

        private void AddVendorVersion(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("vendorVersion", new[] { _Branding.CompanyAndProductName });
        }

        private void AddSubSchemaSubentry(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("subschemaSubentry", new[] { "cn=schema" });
        }

        private void AddSupportedLdapVersion(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("supportedLDAPVersion", new[] { "3" });
        }

        private void AddNamingContexts(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("namingContexts", BuildNamingContext());
        }

        private void AddChangeLogEntry(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            resultAttributes.Add("changeLog", new[] { "cn=changelog" });
        }

        private void AddLastChangeNumber(IDictionary<string, IEnumerable<string>> resultAttributes)
        {
            // The invariant culture keeps the digits free of group separators, so 12345 is written
            // as "12345".
            resultAttributes.Add("lastChangeNumber", new[] { GetLastChangeNumber().ToString(CultureInfo.InvariantCulture) });
        }

        private Int64 GetLastChangeNumber()
        {
            // Since the adapters and the identity broker share a common store if there are outstanding reflect tasks (per adapter) they should have actioned all pending
            // changes before the IAdapterReflectChangedEntitiesCompletedEvent event is fired, this event triggers the change of this caches status from fresh to stale
            // and we thus don't have to ask all the individual adapters for the last change number when we want the lastChangeNumber

            // If the cache is stale, fire off a thread to update the cache
            // If the cache is fresh don't do anything

            // Check the status (as above) to see if we need to update the cache, ifso update
            CacheStatus cacheStatus;
            // Reading the old status and setting Updating in one locked step ensures that only the
            // caller that saw Stale performs the load.
            lock(_LastChangeNumberCacheStatusLock)
            {
                cacheStatus = _LastChangeNumberCacheStatus;
                _LastChangeNumberCacheStatus = CacheStatus.Updating;
            }
            // The outer thread runs the loader and waits for it with the timeout. Because the
            // caller joins the outer thread, this method blocks until the load ends or the timeout
            // passes.
            Thread thread = new Thread(() =>
                {
                    Thread thread2 = new Thread(() =>
                        {
                            // Callers that found Updating or Fresh skip the load at once and fall
                            // through to return whatever value is already cached.
                            if (cacheStatus != CacheStatus.Stale)
                                return;

                            try
                            {
                                using (var changeLogContext = ChangeLogContext)
                                {
                                    // The value is stored before the status changes, so a reader
                                    // that sees Fresh also sees this number.
                                    _LastChangeNumberCache = changeLogContext.LastChangeNumber();
                                }
                                // Fresh is set only after the new value is stored, and only while
                                // still Updating: a Stale set by Notify during the load is kept.
                                lock (_LastChangeNumberCacheStatusLock)
                                {
                                    if (_LastChangeNumberCacheStatus == CacheStatus.Updating) _LastChangeNumberCacheStatus = CacheStatus.Fresh;
                                }
                            }
                            catch (Exception e)
                            {
                                // A failed load is logged as critical, and the status returns to
                                // Stale so that the next request tries again.
                                var logEntry = new ExceptionLogEntry(_Branding, DateTime.UtcNow, SeverityType.Critical, e);
                                _MessageService.NotifyRegisteredSinksOfMessage(new LogEntryNotification(logEntry));
                                lock (_LastChangeNumberCacheStatusLock)
                                {
                                    _LastChangeNumberCacheStatus = CacheStatus.Stale;
                                }
                            }  
                        });

                    
                    thread2.Start();
                    // On a timeout the status goes back to Stale while the loader keeps running.
                    // If the loader finishes later, it still stores its value, but it sets Fresh
                    // only if the status is Updating at that moment.
                    if (!thread2.Join(this._CacheUpdateThreadTimeout))
                        lock (_LastChangeNumberCacheStatusLock)
                        {
                            _LastChangeNumberCacheStatus = CacheStatus.Stale;
                        }
                });
            thread.Start();
            thread.Join();
            
            // The value is null only if no load has ever succeeded, so a failed or timed-out
            // reload after an earlier success still returns the old number.
            if (_LastChangeNumberCache.HasValue)
                return _LastChangeNumberCache.Value;

            // The exception carries the Other result code, so a first failed load reaches the
            // client as an LDAP error.
            throw new ElmerioLDAPException(LDAPEngineResources.RootDSEGeneratorLastChangeNumberMissingMessage,
            RfcLDAPResultCode.Other);
        }
    }
}
