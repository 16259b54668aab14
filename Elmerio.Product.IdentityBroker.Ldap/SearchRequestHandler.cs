/*
 * Answers LDAP search requests from the adapter repository's containers and entities.
 * PerformSearch maps an empty base to DC=IdentityBroker and refuses a base whose adapter is known
 * but disabled. ProcessStandardSearch then narrows containers and entities by scope and filter,
 * orders them, and returns containers followed by entities, cut to the size limit. The report
 * overrides count entity results per partition and mark the last adapter report as final. A
 * cancelled task ends the request with no messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Linq;
using ZenmeDor.Value;
using Elmerio.IdentityBroker;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Schema;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class SearchRequestHandler : SearchRequestHandlerBase
    {
        /// <summary>
        /// Inserted into the disabled-adapter message to name the operation that was refused.
        /// </summary>
        private const string OpType = "search";

        /// <summary>
        /// The search-request dictionary and the entity cache are handed unchanged to the base
        /// class.
        /// </summary>
        public SearchRequestHandler(IAdapterEngine adapterEngine, ILDAPEngine ldapEngine, IDictionary<Guid, IStoredSearchResults> currentSearchRequests,
            IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
            : base(adapterEngine, ldapEngine, currentSearchRequests, entityCache)
        {
            
        }

        public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            try
            {
                // Only TaskCanceledException is turned into an empty result, so a cancelled search
                // sends no response messages at all. Other exceptions still propagate to the
                // caller.
                return await base.HandleRequest(message, token);
            }
            catch (TaskCanceledException)
            {
                return Enumerable.Empty<IRfcLdapMessage>();
            }
        }

        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            return new RfcSearchResultDone(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message, null);
        }

        protected override IEnumerable<ISearchRequestItem> PerformSearch(IRfcLdapMessage message, CancellationToken token)
        {
            var searchRequest = (RfcSearchRequest)message.GetRequest();

            // An empty or whitespace-only base is searched from DC=IdentityBroker. A one-level
            // search becomes a base search of that entry itself, a subtree search stays a subtree
            // search, and any other scope, base-object included, returns nothing.
            if (String.IsNullOrWhiteSpace(searchRequest.BaseObject))
            {
                switch (searchRequest.Scope)
                {
                    case RfcSearchScope.singleLevel:
                        return ProcessStandardSearch((DistinguishedName)"DC=IdentityBroker", searchRequest.Attributes, RfcSearchScope.baseObject, searchRequest.Filter, searchRequest.SizeLimit);

                    case RfcSearchScope.subtree:
                        return ProcessStandardSearch((DistinguishedName)"DC=IdentityBroker", searchRequest.Attributes, RfcSearchScope.subtree, searchRequest.Filter, searchRequest.SizeLimit);

                    default:
                        return Enumerable.Empty<ISearchRequestItem>();
                }
            }

            var requestedObject = (DistinguishedName)searchRequest.BaseObject;

            // The adapter is looked up by the container name taken from the base DN. If no adapter
            // has that name, the search goes ahead without the enabled check.
            var adapterName = requestedObject.GetContainerName();
            var adapterId = AdapterEngine.AdapterRepository.GetAdapterId(adapterName);
            if (adapterId.HasValue)
            {
                var configuration = AdapterEngine.GetAdapterConfiguration(adapterId.Value);
                // A disabled adapter fails the whole search with Unavailable. The result carries
                // the requested DN, and the exception and the result carry the same message.
                if (!configuration.Enabled)
                    throw new HandlerOperationFailedException(
                        string.Format(LDAPEngineResources.AdapterDisabedMessage, OpType, adapterId),
                        new RfcSearchResultDone(RfcLDAPResultCode.Unavailable, new RfcLdapDN((string)requestedObject),
                            string.Format(LDAPEngineResources.AdapterDisabedMessage, OpType, adapterId)).WrapResult(message.MessageId));
            }

            return ProcessStandardSearch(requestedObject, searchRequest);
            
        }


        protected override void UpdateReports(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports, ISearchRequestItem item)
        {
            // Only entity items are counted, one SearchCount per entity under its partition ID;
            // container items leave the reports unchanged.
            var searchItem = item as EntitySearchRequestItem;
            if (searchItem != null)
            {
                ReportIncrementer.UpdateAdapterReport(reports, searchItem.Entity.PartitionId, RequestHandlerAdapterReportStatistics.SearchCount);
            }
        } 
        
        protected override void OnLastPageAction(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports)
        {
            if (reports.Any())
            {
                // The final flag goes on whichever entry the dictionary enumerates last, and only
                // when that entry is an adapter report.
                var adapterReport = reports.Last().Value as IRequestHandlerAdapterReport;
                if (adapterReport != null)
                {
                    adapterReport.FinalSequentialReport = true;
                }
            }
        }

        #region On-The-Fly Methods
        
        /// <summary>
        /// Uses the request's own scope, attributes, filter and size limit.
        /// </summary>
        private IEnumerable<ISearchRequestItem> ProcessStandardSearch(DistinguishedName requestedObject, RfcSearchRequest searchRequest)
        {
            return ProcessStandardSearch(requestedObject, searchRequest.Attributes, searchRequest.Scope, searchRequest.Filter, searchRequest.SizeLimit);
        }

        /// <summary>
        /// Worked size limit: with 2 containers, 5 entities and sizeLimit 3, the result holds both
        /// containers and the first entity. A negative limit, like 0, keeps every item.
        /// </summary>
        private IEnumerable<ISearchRequestItem> ProcessStandardSearch(DistinguishedName requestedObject, RfcAttributeSelection attributes, RfcSearchScope scope, IFilter filter, int sizeLimit)
        {
            // Both sources are narrowed by query operators below. The container query is
            // materialised by ToArray after paging, and the entity query only when the final
            // result array is built.
            var containers = AdapterEngine.AdapterRepository.ContainerMetadata;
            var entities = AdapterEngine.AdapterRepository.GetEntities();

            // Each scope keeps what RFC 4511 (4.5.1.2) names, for containers (the root one included) and entities
            // alike: the base entry itself, its immediate children, or the base and everything below it. The
            // part of a name at the base's level is compared with the base ignoring case.
            Func<DistinguishedName, bool> inScope = dn =>
            {
                // Worked case: for an entry one level below the base, depth is 1, so singleLevel
                // and subtree match. Its first component is then dropped and the rest is compared
                // with the base. A negative depth fails every scope.
                var depth = dn.Level - requestedObject.Level;
                return (scope == RfcSearchScope.baseObject ? depth == 0 : scope == RfcSearchScope.singleLevel ? depth == 1 : depth >= 0)
                    && string.Equals((string)new DistinguishedName(dn.Components.Skip(depth)), (string)requestedObject, StringComparison.InvariantCultureIgnoreCase);
            };
            containers = containers.Where(container => inScope(container.DN));
            entities = entities.Where(entity => inScope(entity.DN));

            if (filter != null)
            {
                containers = ApplyFilterToContainers(containers, filter);
            }

            if (filter != null)
            {
                // EntitySchemas.IsEmpty is read before the lock is taken. Adapter schema types are
                // gathered only when it was empty; otherwise an empty type dictionary is handed to
                // the filter.
                bool added = EntitySchemas.IsEmpty;

                //Obtain adapter data types
                System.Collections.Generic.Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> schemaTypes =
                    new System.Collections.Generic.Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType>();

                lock (EntitySchemas.SyncRoot)
                {
                    if (added)
                    {
                        // The distinct partition IDs come from the in-scope entities before the
                        // filter is applied. Each adapter's schema types are merged into the one
                        // dictionary.
                        foreach (var guid in entities.Select(e => e.PartitionId).Distinct())
                        {
                            schemaTypes.AddRange(AdapterEngine.GetAdapterSchemaTypes(guid));
                        }
                    }
                }

                // The filter receives the base's container name along with the schema types.
                entities = ApplyFilterToEntities(entities, filter, requestedObject.GetContainerName(), schemaTypes);
            }

            SortOrder orderOfContainers = SortOrder.Alphabetical;

            // For base and one-level searches, containers are marked pre-sorted only when entities
            // remain, and entities only when filtered containers remain. Otherwise, and always for
            // subtree searches, containers sort alphabetically and entities follow the order-by
            // definitions below.
            switch (scope)
            {
                case RfcSearchScope.baseObject:
                case RfcSearchScope.singleLevel:
                    if (entities.Any())
                    {
                        orderOfContainers = SortOrder.PreSorted;
                    }

                    break;
            }

            var itemsForNextPageResults = containers.GetNextPageResults(orderOfContainers).ToArray();

            SortOrder orderOfEntities = SortOrder.ExternalOrderBy;

            switch (scope)
            {
                case RfcSearchScope.baseObject:
                case RfcSearchScope.singleLevel:
                    if (containers.Any())
                    {
                        orderOfEntities = SortOrder.PreSorted;
                    }

                    break;
            }

            // Unless marked pre-sorted, entities are ordered by BaseDN and then by RDN, both
            // ascending.
            var entityResults = entities.GetNextPageResults(new OrderByDefinition<IAdapterEntity>(entity => entity.BaseDN, Ordering.Ascending), new OrderByDefinition<IAdapterEntity>(entity => entity.RDN, Ordering.Ascending), orderOfEntities);

            // Containers come before entities; items from index sizeLimit on are dropped, and a
            // sizeLimit of 0 means no limit.
            return
                itemsForNextPageResults.Select(item => new ContainerSearchRequestItem(new ContainerToLDAPEntryConverter(attributes), item.Result))
                    .Cast<ISearchRequestItem>()
                    .Concat(entityResults.Select(item => new EntitySearchRequestItem(item.Result, attributes, item.HasNextPage)).Cast<ISearchRequestItem>())
                    .Apply((item, index) => sizeLimit > 0 && index >= sizeLimit ? null : item)
                    .Where(item => item != null)
                    .ToArray();
        }

        /// <summary>
        /// Passes the container name and schema types through to the filter's entity overload and
        /// returns the narrowed query.
        /// </summary>
        private IQueryable<IAdapterEntity> ApplyFilterToEntities(IQueryable<IAdapterEntity> entities, IFilter filter, string containerName, System.Collections.Generic.Dictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> schemaTypes)
        {
            entities = filter.ApplyFilter(entities, containerName, schemaTypes);
            return entities;
        }

        /// <summary>
        /// Containers are filtered without schema types or a container name.
        /// </summary>
        private IQueryable<IContainerMetadata> ApplyFilterToContainers(IQueryable<IContainerMetadata> containers, IFilter filter)
        {
            containers = filter.ApplyFilter(containers);
            return containers;
        }

        #endregion

    }
}
