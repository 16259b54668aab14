namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net;
    using System.Security;
    using Microsoft.MetadirectoryServices;
    using ZenmeDor.IO;

public class LdapConnectionProxy : IDisposable
    {
        private readonly LdapConnection _Connection;
        private readonly Dictionary<string, string> _ObjectClasses;
        private readonly bool _TLSEnabled;
        private string _ChangeLogDN       ;
        private string _SchemaDN        ;

        /// <summary>
        /// Connecting happens entirely in the constructor, so every instance is already bound.
        /// Config or connection errors surface as exceptions from new.
        /// </summary>
        public LdapConnectionProxy(KeyedCollection<string, ConfigParameter> configParameters)
        {
            var host = configParameters[ConfigParameterResources.ConfigParameterHost].Value;

            int port;
            if (!int.TryParse(configParameters[ConfigParameterResources.ConfigParameterPort].Value, out port))
            {
                throw new LdapConnectionConfigurationException(ConfigParameterResources.ConfigErrorInvalidPortNumber, ConfigParameterResources.ConfigParameterPort);
            }

            NetworkCredential credential;
            // The secure password is disposed once the credential has been built from it. The
            // credential keeps its own copy.
            using (var password = configParameters[ConfigParameterResources.ConfigParameterPassword].SecureValue)
            {
                credential = new NetworkCredential(configParameters[ConfigParameterResources.ConfigParameterUsername].Value, password);
            }
            
            int timeout;
            // The per-run-step timeout takes precedence. The general timeout is read only when the
            // run-step one is absent, and it is given in seconds.
            if (configParameters.Contains(ConfigParameterResources.ConfigParameterRunstepTimeout))
            {
                if (!int.TryParse(configParameters[ConfigParameterResources.ConfigParameterRunstepTimeout].Value, out timeout))
                {
                    throw new LdapConnectionConfigurationException(ConfigParameterResources.ConfigErrorInvalidTimeout, ConfigParameterResources.ConfigParameterRunstepTimeout);
                }
            }
            else if (!int.TryParse(configParameters[ConfigParameterResources.ConfigParameterTimeout].Value, out timeout))
            {
                throw new LdapConnectionConfigurationException(ConfigParameterResources.ConfigErrorInvalidTimeout, ConfigParameterResources.ConfigParameterTimeout);
            }

            _Connection = new LdapConnection(host, port);
            _Connection.Credential = credential;
            _Connection.Timeout = TimeSpan.FromSeconds(timeout);
            _TLSEnabled = configParameters[ConfigParameterResources.ConfigParameterEnableTLS].Value == ConfigParameterResources.ConfigParameterValueTLSEnabled;
            // TLS must be negotiated before binding so that credentials are not sent in the clear.
            if (_TLSEnabled)
            {
                try
                {
                    _Connection.StartTls();
                }
                catch (OperationCanceledException ex)
                {
                    _Connection.Dispose();
                    // A cancelled TLS start is reported as server down, which the sync engine
                    // treats as a retryable connectivity failure.
                    throw new ServerDownException(ex.Message, ex);
                }
                catch (LdapOperationException ex)
                {
                    _Connection.Dispose();
                    throw new ExtensibleExtensionException(LdapResources.TlsNegotiationFailedError, ex);
                }
            }

            try
            {
                _Connection.Bind();
            }
            catch (LdapOperationException ex)
            {
                // A refused start leaves no proxy to dispose, so its connection is closed here.
                _Connection.Dispose();
                // Only invalid credentials map to the dedicated credentials exception. Every other
                // bind failure becomes a generic connection error.
                if (ex.ResultCode == ResultCode.InvalidCredentials) throw new BadServerCredentialsException(ex.ErrorMessage, ex);
                throw new ExtensibleExtensionException(string.Format(ConfigParameterResources.ConfigErrorUnableToConnect, ex.Message));
            }
            
            _ObjectClasses = new Dictionary<string, string>();
        }

        public bool TLSEnabled
        {
            get { return _TLSEnabled; }
        }

        private SearchResponse SearchRequest(SearchRequest request)
        {
            return (SearchResponse) _Connection.SendRequest(request);
        }

        /// <summary>
        /// Send a search request to AD but use paging to retrieve results in blocks of at most PageSize. 
        /// This is necessary because most production systems do not allow a query that returns more than 
        /// 1000 results from a non-Global-Catalog LDAP port, meaning the LdapConnection.SendRequest method 
        /// will generate an LdapOperationException when sent an unpaged query that returns 1000+ results. 
        /// 
        /// Unfortunately unpaged and paged queries must be constructed differently and different 
        /// types of response (design flaw?) must be expected to be returned from the SendRequest method, 
        /// necessitating the early pull-mechanism.
        /// </summary>
        /// <param name="request">An LDAP search request with no Paging control.</param>
        /// <returns>A enumerable set of paginated search responses containing the search results</returns>
        private IEnumerable<SearchResponse> SearchRequestPaged(SearchRequest request, int pageSize)
        {
            // The Paging controls require a special treatment, cp. https://tools.ietf.org/html/rfc2696.
            var pageControl = new PagedResultsControl(pageSize);
            // write the paging control to the search request
            request.Controls.Add(pageControl);
            // construct a predicate function for verifying that the response contains a page cookie
            Func<IControl, bool> isPagedResultsControl = control => control.ControlType == LdapResources.PagedResultsControlControlTypeOID;
            // List.FindIndex needs a Predicate rather than a Func, hence the wrapper.
            Predicate<IControl> isPagedResultsControlPred = c => isPagedResultsControl(c);
            // NOTE: The client will request a page and wait for a response. It will continue to iterate pages 
            // as long as the server sends pages back. This process might take several iterations.
            do
            {
                // Send search result request and retrieve response
                var resp = (SearchResponse) _Connection.SendRequest(request);
                // The "yield return" is a laziness cookie that allows callers to stop requesting new pages 
                // if they are done with the previously retrieved ones. 
                yield return resp;
                //  update the cookie for the next page request with that same request that has "ran" previously
                pageControl = (PagedResultsControl) (Control) resp.Controls.SingleOrDefault(isPagedResultsControl);
                // if the cookie is absent the result set is exhausted
                if (pageControl == null)
                {
                    // No paging control in the response means the server sent everything in this
                    // one page.
                    break;
                }
                // https://technet.microsoft.com/en-us/library/aa367017(v=vs.85).aspx
                // The Page size includes a Page size element. The page size element is an integer value containing 
                // the maximum number of objects that the AD DS server should return to the client in each page. 
                // This value can only be specified on the first page request, and not on subsequent pages. 
                // Specifying a page size in subsequent pages results in an error. 
                // AD LDS and AD DS support a maximum assigned value of 1,000. AD DS supports up to 10,000 entries 
                // in the Active Directory configuration database.
                // copy the page size to the cookie
                pageControl.PageSize = pageControl.PageSize == 0 ? pageSize : pageControl.PageSize;
                // find and update the paging cookie in the request for the next, hopefully smaller, response
                var controlIndex = request.Controls.ToList().FindIndex(isPagedResultsControlPred);
                // The control is replaced in place rather than added, so the request never carries
                // two paging controls.
                request.Controls[controlIndex] = pageControl;
            } while (pageControl.Cookie.Length != 0);
        }

        public SearchResultEntry SingleSearchRequest(string dn, SchemaType objectType)
        {
            var attributeNames = objectType.Attributes.Select(attribute => attribute.Name).ToArray();
            var filter = string.Format(AttributeResources.ObjectClassFilterTemplate, objectType.Name);
            var searchRequest = new SearchRequest(dn, filter, SearchScope.BaseObject, attributeNames );
            // Single throws if the base-object search returns zero or several entries. A missing
            // DN surfaces as an exception.
            return SearchRequest(searchRequest).Single();
        }

        public IEnumerable<IEnumerable<SearchResultEntry>> PartitionSearchRequestPaged(string partitionDN, SchemaType objectType, int pageSize)
        {
            var attributeNames = objectType.Attributes.Select(attribute => attribute.Name).ToArray();
            var filter = string.Format(AttributeResources.ObjectClassFilterTemplate, objectType.Name);
            var searchRequest = new SearchRequest(partitionDN, filter, SearchScope.WholeSubtree, attributeNames);
            return SearchRequestPaged(searchRequest, pageSize);
        }

        public IEnumerable<IEnumerable<SearchResultEntry>> PartitionDeltaRequestPaged(string partitionDN, long lastChangeNumber, int pageSize)
        {
            // Verification runs first so that a gap in the change log fails loudly instead of
            // silently skipping changes.
            VerifyChangeLogConsistency(lastChangeNumber);
            // Search starts after the last processed number, e.g. last 41 reads from 42 onward.
            var deltaRequest = DeltaRequest(ChangeLogDN, lastChangeNumber + 1, partitionDN);
            return SearchRequestPaged(deltaRequest, pageSize);
        }

        public LdapSchema LdapSchema
        {
            get { return _Connection.Schema; }
        }

        public Schema Schema
        {
            get
            {
                var fim = Schema.Create();
                var ldap = LdapSchema;
                var attributeTypeAdapter = new SchemaEntryToAttributeTypeAdapter();
                // Keys are the LDAP attribute names, which the object class adapter looks up. One
                // unmapped syntax aborts the whole schema.
                var attributes = ldap.Attributes.ToDictionary(attr => attr.Key, attr => attributeTypeAdapter.Transform(attr.Value));
                var objectClassAdapter = new SchemaEntryToObjectClassAdapter(attributes);
                // ToArray forces every transform to run now, while the connection is still open,
                // and in dictionary order. That order must list superclasses before subclasses.
                var objectClasses = ldap.ObjectClasses.Values.Select(objectClassAdapter.Transform).ToArray();

               
                // validate output
                var overloaded = objectClasses.GroupBy(oc => oc.Name).Where(g => g.Count() > 1).ToArray();
                // Two object classes with the same name cannot both be added to the schema. The
                // build fails and lists each name with its count, e.g. "person: 2".
                if (overloaded.Any()) throw new Exception(string.Join(", ", overloaded.Select(g => string.Format("{0}: {1}", g.Key, g.Count())).ToArray()));
                objectClasses.Visit(fim.Types.Add);

                return fim;
            }
        }

        public string SchemaDN
        {
            // Cached after the first root DSE read for the lifetime of this connection.
            get { return _SchemaDN ?? (_SchemaDN  = SearchRequest(LdapConstants.DefaultRootDseSearchRequest).Single().Attributes[AttributeResources.SubschemaSubentryAttribute].Value); }
        }

        /*
        https://technet.microsoft.com/en-us/library/ff364243.aspx#_Toc296166611
        Expensive & heavyweight call of RootDSE attribute, so keep track of any result.
        */
        public string ChangeLogDN
        {
            get { return _ChangeLogDN ?? (_ChangeLogDN = SearchRequest(LdapConstants.DefaultRootDseSearchRequest).Single().Attributes[AttributeResources.ChangeLogAttribute].Value); }
        }

        /*
        https://technet.microsoft.com/en-us/library/ff364243.aspx#_Toc296166611
        */
        public long LastChangeNumber
        {
            // This value is not cached; every read queries the root DSE so the number is current.
            // long.Parse throws if the attribute is absent or not numeric.
            get { return long.Parse(SearchRequest(LdapConstants.DefaultRootDseSearchRequest).Single().Attributes[AttributeResources.LastChangeNumberAttribute].Value); }
        }

        /*
        The changelog might discard entries every other day, or any other configuration.
        */
        private void VerifyChangeLogConsistency(long lastChangeNumber)
        {
            // This searches from the last processed number itself. If that entry has already been
            // trimmed from the log, changes since it may be lost, so the delta is refused.
            var lastChangeNoGreaterThanRequest = DeltaRequest(ChangeLogDN, lastChangeNumber);
            var changesSinceResponse = SearchRequest(lastChangeNoGreaterThanRequest);
            if (!changesSinceResponse.Any()) throw new ObjectNotFoundException(string.Format(AttributeResources.ChangeLogMissingEntryTemplate, lastChangeNumber));
        }
    
    public IList<Partition> Partitions
        {
            get
            {
                // Each call creates a fresh random GUID per partition, so partition IDs differ
                // between calls.
                return SearchRequest(LdapConstants.DefaultRootDseSearchRequest).Single().Attributes[AttributeResources.NamingContextsAttribute].Values.Select(partition => Partition.Create(Guid.NewGuid(), partition)).ToList();
            }
        }

        public IList<string> GetHierarchy(string parent)
        {
            return SearchRequest(LdapConstants.HierarchySearchRequest(parent)).Select(entry => entry.DN).ToList();
        }

        public IList<HierarchyNode> GetHierarchy(HierarchyNode parent)
        {
            return SearchRequest(LdapConstants.HierarchySearchRequest(parent.DN)).Select(entry => HierarchyNode.Create(entry.DN, entry.DN)).ToList();
        }

        // structural object klasses do *not* need polymorphism.
        public string GetObjectClass(string dn, Schema schema, IEnumerable<string> attributeNames, string existingObjectClass = null)
        {
            var containerName = GetContainerName(dn);
            string objectClass;
            // A known object class always overwrites the cached value for the entry's container.
            if (existingObjectClass != null) return _ObjectClasses[containerName] = existingObjectClass;
            if (_ObjectClasses.TryGetValue(containerName, out objectClass)) return objectClass;
            // list.Count() > 1 gives no good hints that the existing-objectClass detection failed at run time.
            var list = schema.Types.GroupBy(type => type.Attributes.Count(attr => attributeNames.Contains(attr.Name))).OrderByDescending(group => group.Key).First().ToList();
            objectClass =  list.Count == 1 ? list.Single().Name : RequestObjectClass(dn);
            // The result is cached per container name, so later entries in the same container
            // reuse it without matching or a server query.
            return _ObjectClasses[containerName] = objectClass;
        }

        private static string GetContainerName(string dn)
        {
            // The key is the value of the DN's sub-root component, not the full DN, so entries
            // sharing it share one cached class.
            return ((DistinguishedNameComponent) ((DistinguishedName) dn).GetSubRoot()).AttributeValue;
        }

        private string RequestObjectClass(string dn)
        {
            return SearchRequest(LdapConstants.EntryObjectClassSearchRequest(dn)).Single().Attributes[AttributeResources.ObjectClassAttribute].Value;
        }

        public void Dispose()
        {
            _Connection.Dispose();
        }

        public ILdapResult SendRequest(ILdapRequest request)
        {
            return _Connection.SendRequest(request);
        }

        private static SearchRequest DeltaRequest(string changeLogDN, long lastChangeNumber, string partitionDN = null)
        {
            // With no partition, the filter only checks that the given change number exists. With
            // a partition, it restricts changes to that partition.
            var filter = string.IsNullOrEmpty(partitionDN)
                ? string.Format(AttributeResources.ChangeNumberVerifyFilterTemplate, lastChangeNumber)
                : string.Format(AttributeResources.ChangeNumberPartitionFilterTemplate, partitionDN, lastChangeNumber);
            return new SearchRequest(changeLogDN, filter, SearchScope.WholeSubtree, DefaultChangeLogAttributes);
        }

        private static readonly string[] DefaultChangeLogAttributes =
        {
            AttributeResources.ObjectClassAttribute,
            AttributeResources.ChangeNumberAttribute,
            AttributeResources.EntryUUIDAttribute,
            AttributeResources.ChangeLogDNAttribute,
            AttributeResources.ChangeLogModificationsAttribute,
            AttributeResources.ChangeLogNewRDNAttribute,
            AttributeResources.ChangeLogNewSuperiorAttribute
        };
    }
}
