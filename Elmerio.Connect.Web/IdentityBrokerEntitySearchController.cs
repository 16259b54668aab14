using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.Home;
using ZenmeDor;
using ZenmeDor.Api;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Every action needs an authenticated user. Individual actions then require Viewer or
    /// Modifier.
    /// </summary>
    [ElmerioAuthorize(ElmerioRoles.Authenticated)]
    public abstract class IdentityBrokerEntitySearchController : IdentityBrokerController
    {
        /// <summary>
        ///     A lazy <see cref="ValueTypeUtilityDictionary{TKey,TEntity,TExtendibleEntity}" /> instance containing all
        ///     <see cref="IOperableIdentifierEntitySearchUtility{T,TKey,TEntity,TExtendibleEntity}" />s appropriate for an
        ///     <see cref="AdapterEntity" />.
        /// </summary>
        private readonly Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>, AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>>>
            _EntityValueTypeSearchUtilities;

        /// <summary>
        ///     A lazy <see cref="ValueTypeUtilityDictionary{TKey,TEntity,TExtendibleEntity}" /> instance containing all
        ///     <see cref="IOperableIdentifierEntitySearchUtility{T,TKey,TEntity,TExtendibleEntity}" />s appropriate for an
        ///     <see cref="IAdapterEntity" />.
        /// </summary>
        private readonly Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, IAdapterEntity, IAdapterEntity>, AdapterEntityValueCollectionKey, IAdapterEntity, IAdapterEntity>>>
            _InterfaceEntityValueTypeSearchUtilities;

        /// <summary>
        ///     Factory for data tables information
        /// </summary>
        private readonly Lazy<IPlugInFactory<DataTablesInformation, HttpRequestBase>> _DataTablesInformationFactory;

        private const int DefaultSkip = 0;
        private const int DefaultTake = 20;

        private readonly EntitySearchInformationConsumer _SearchInformationConsumer;
        private readonly EntitySearchColumnVisibilityConsumer _SearchColumnVisibilityConsumer;

        public const string StandardEntitySearchContextKey = "all";
        public const string ForeignEntitySearchContextKey = "foreign";

        protected abstract bool IsAdapterContext { get; }

        /// <summary>
        ///     Retrieve a context title.
        /// </summary>
        /// <param name="context">  The context for which to retrieve a title. If this is <see langword="null" />. </param>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <returns>   A context title. </returns>
        protected abstract Task<string> GetContextTitle(string context, Guid partitionId);

        /// <summary>
        ///     Retrieve the schema contract of a partition in the standard context.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <returns>   A Task resulting in the schema contract. </returns>
        protected abstract Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> DefaultPartitionSchemaContract(
            Guid partitionId);

        /// <summary>
        ///     Retrieve the schema contract of a partition in the foreign context.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <returns>   A Task resulting in the schema contract. </returns>
        protected abstract Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> ForeignPartitionSchemaContract(
            Guid partitionId);

        /// <summary>
        ///     Retrieve the schema of a partition in the standard context.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <returns>   A Task resulting in the schema. </returns>
        protected abstract Task<RemotingEntitySchemaConfiguration> DefaultPartitionSchema(Guid partitionId);

        /// <summary>
        ///     Retrieve the schema of a partition in the foreign context.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <returns>   A Task resulting in the schema. </returns>
        protected abstract Task<RemotingEntitySchemaConfiguration> ForeignPartitionSchema(Guid partitionId);

        /// <summary>
        ///     Initializes a new instance of the <see cref="IdentityBrokerEntitySearchController" /> class.
        /// </summary>
        protected IdentityBrokerEntitySearchController()
        {
            var schemaContractRetrieval =
                new Dictionary<string, PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey>>
                {
                    {StandardEntitySearchContextKey, DefaultPartitionSchemaContract},
                    {ForeignEntitySearchContextKey, ForeignPartitionSchemaContract}
                };

            var schemaRetrieval =
                new Dictionary<string, PartitionSchemaRetrieval>
                {
                    {StandardEntitySearchContextKey, DefaultPartitionSchema},
                    {ForeignEntitySearchContextKey, ForeignPartitionSchema}
                };

            // This writes into a process-wide singleton, so each new controller instance replaces
            // the standard retrieval with its own CurrentEntities. The retrieval delegate
            // therefore belongs to the most recently constructed controller.
            SingletonBase<AdapterContextProvider, AdapterContextProvider>.Instance
                .EntityRetrieval[StandardEntitySearchContextKey] = CurrentEntities;

            SchemaContractRetrieval = schemaContractRetrieval;
            SchemaRetrieval = schemaRetrieval;

            // The search utility dictionaries are built lazily on first use, so a request that
            // never edits a search does not pay to create them.
            _InterfaceEntityValueTypeSearchUtilities =
                new Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, IAdapterEntity, IAdapterEntity>, AdapterEntityValueCollectionKey, IAdapterEntity, IAdapterEntity>>>(
                    () =>
                        new ValueTypeUtilityDictionary<AdapterEntityValueCollectionKey, IAdapterEntity, IAdapterEntity>(
                            s => s));

            _EntityValueTypeSearchUtilities =
                new Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>, AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>>>(
                    () =>
                        new ValueTypeUtilityDictionary<AdapterEntityValueCollectionKey, AdapterEntity, IAdapterEntity>(
                            s => s));

            // The session is read through a delegate, because Session is not yet available when
            // the controller is constructed.
            _SearchInformationConsumer = new EntitySearchInformationConsumer(() => Session);
            _SearchColumnVisibilityConsumer = new EntitySearchColumnVisibilityConsumer(() => Session);

            _DataTablesInformationFactory =
                new Lazy<IPlugInFactory<DataTablesInformation, HttpRequestBase>>(
                    () =>
                        new DataTablesInformationFactory(
                            new DataTablesSortingInformationFactory()));
        }

        protected async Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> AdapterPartitionSchemaContract(
            Guid partitionId)
        {
            var schema = await AdapterClient.GetAdapterSchemaTypesAsync(partitionId);

            // Schema keys are converted to text and then cast to the collection key type, so the
            // contract is keyed by field name.
            return schema.ToDictionary(field => (AdapterEntityValueCollectionKey) field.Key.ToString(),
                field => field.Value);
        }

        protected async Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> ConnectorPartitionSchemaContract
            (Guid
                partitionId)
        {
            var schema = await ConnectorClient.GetConnectorSchemaTypesAsync(partitionId);

            return schema.ToDictionary(field => (AdapterEntityValueCollectionKey) field.Key.ToString(),
                field => field.Value);
        }

        protected async Task<RemotingEntitySchemaConfiguration> AdapterPartitionSchema(Guid partitionId)
        {
            var schema = await AdapterClient.GetAdapterSchemaConfigurationAsync(partitionId);

            return schema;
        }

        protected async Task<RemotingEntitySchemaConfiguration> ConnectorPartitionSchema(Guid partitionId)
        {
            var schema = await ConnectorClient.GetConnectorSchemaAsync(partitionId);

            return schema;
        }

        /// <summary>
        ///     A function for getting the schema contract retrieval function using a specified context.
        /// </summary>
        /// <value>A dictionary for getting the schema contract retrieval function using a specified context.</value>
        protected IDictionary<string, PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey>>
            SchemaContractRetrieval
        { get; }

        /// <summary>
        ///     A function for getting the schema retrieval function using a specified context.
        /// </summary>
        /// <value>A dictionary for getting the schema retrieval function using a specified context.</value>
        protected IDictionary<string, PartitionSchemaRetrieval> SchemaRetrieval
        { get; }

        /// <summary>
        ///     A function for getting the entity retrieval function using a specified context.
        /// </summary>
        /// <value>A dictionary for getting the entity retrieval function using a specified context.</value>
        protected IDictionary<string, EntityRetrieval> EntityRetrieval
        { get; }

        /// <summary>
        ///     View an entity.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <param name="entityId">     Identifier for the entity. </param>
        /// <param name="context">      The context. </param>
        /// <param name="exploreDepth"> The explore depth. </param>
        /// <param name="parentPartitionId">  Identifier for the partition. </param>
        /// <param name="extraInformation"> (Optional) Additional context information. </param>
        /// <param name="parentViewName">   (Optional) Name of the parent view. </param>
        /// <returns>   A Task resulting in an <see cref="ActionResult" />. </returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public virtual async Task<ActionResult> ViewEntity(Guid partitionId, Guid entityId, string context,
            int exploreDepth, Guid parentPartitionId, string extraInformation = null, string parentViewName = null)
        {
            // Caching is turned off so entity details reflect the current state on each request.
            DisableCacheability();

            var viewInfo = new EntityViewInformation
            {
                PartitionId = partitionId,
                EntityId = entityId,
                ExploreDepth = exploreDepth,
                ParentPartitionId = parentPartitionId
            };

            if (!string.IsNullOrEmpty(parentViewName))
                viewInfo.ParentViewName = parentViewName;

            // Plug-in entities are read through change tracking with display values already
            // prepared. All other contexts go through the registered entity retrieval and a schema
            // lookup.
            if (string.Equals(context, PlugInEntitySearchContext, StringComparison.InvariantCulture))
            {
                var info = await ChangeTrackingClient.GetPlugInEntityDisplayInformationAsync(entityId, partitionId);

                viewInfo.EntityDisplayValues = info.EntityDisplayValues.ToDictionary(p => p.Key, p => p.Value);

                viewInfo.EntityDn = info.EntityDn;

                viewInfo.EntityCreatedTime = info.EntityCreatedTime;

                viewInfo.EntityModifiedTime = info.EntityModifiedTime;

                viewInfo.Schema = info.EntitySchema;
            }
            else
            {
                var retrievalInformation = await SingleEntityRetrievalInformation(partitionId, entityId, context);

                retrievalInformation.ExtraInformation = extraInformation;

                // The single-entity request filters on EntityId with skip 0 and take 1, so at most
                // one match is expected. No match raises a user-facing error.
                var matchingEntity = GetEntityRetrieval(context).Invoke(retrievalInformation).FirstOrDefault();

                if (matchingEntity == null)
                    throw new ElmerioUIException(
                        string.Format(Extensions.EntityViewResources.MissingViewEntityMessage, entityId,
                            partitionId));

                viewInfo.EntityDisplayValues = EntitySerializer.EntityDisplayValues(matchingEntity,
                    retrievalInformation.SchemaTypes);

                if (matchingEntity.DN != null)
                    viewInfo.EntityDn = matchingEntity.DN;

                viewInfo.EntityCreatedTime = matchingEntity.CreatedTime;

                viewInfo.EntityModifiedTime = matchingEntity.ModifiedTime;

                viewInfo.Schema = retrievalInformation.Schema;
            }

            return PartialView(viewInfo);
        }

        /// <summary>
        ///     View an entity value's origin information.
        /// </summary>
        /// <param name="entityId">     Identifier for the entity. </param>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <param name="field">        The field. </param>
        /// <param name="exploreDepth"> The explore depth. </param>
        /// <param name="parentPartitionId">  Identifier for the partition. </param>
        /// <returns>   A Task resulting in an <see cref="ActionResult" />. </returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public virtual async Task<ActionResult> EntityOrigin(Guid entityId, Guid partitionId, string field,
            int exploreDepth, Guid parentPartitionId)
        {
            DisableCacheability();

            var originRecord =
                await
                    ChangeTrackingClient.GetOriginRecordsAsync(entityId, partitionId, new[] {field});

            return
                PartialView(new EntityOriginViewInformation
                {
                    Record = originRecord,
                    ExploreDepth = exploreDepth,
                    ParentPartitionId = parentPartitionId
                });
        }

        /// <summary>
        ///     View a binary value.
        /// </summary>
        /// <param name="binaryValue">  The binary value. </param>
        /// <returns>   An <see cref="ActionResult" />. </returns>
        [HttpGet]
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public ActionResult BinaryView(string binaryValue)
        {
            DisableCacheability();

            return PartialView("BinaryView", binaryValue);
        }

        /// <summary>
        ///     View a long text value.
        /// </summary>
        /// <param name="textValue">  The text value. </param>
        /// <returns>   An <see cref="ActionResult" />. </returns>
        [HttpGet]
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public ActionResult LongTextView(string textValue)
        {
            DisableCacheability();

            return PartialView("LongTextView", textValue);
        }

        /// <summary>
        ///     Gets an entity's data.
        /// </summary>
        /// <param name="partitionId">       Identifier for the partition. </param>
        /// <param name="searchContext">       The search context. </param>
        /// <param name="isAdapterContext">    Whether the search is learning into the entity space. </param>
        /// <param name="extraInformation">    (Optional) Additional context information. </param>
        /// <param name="parentViewName">      (Optional) Name of the parent view. </param>
        /// <returns>   A Task resulting in a string. </returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        public virtual async Task<string> EntityData(Guid partitionId, string searchContext,
            bool isAdapterContext, string extraInformation = null, string parentViewName = null)
        {
            DisableCacheability();

            var retrievalInformation = await DataTablesRetrievalInformation(partitionId, searchContext, extraInformation, parentViewName);
            var entities = GetEntityRetrieval(searchContext).Invoke(retrievalInformation);
            // The same total is passed as both the total and the filtered count, because the
            // filters are already applied on the server.
            var totalEntityCount = retrievalInformation.TotalCount;

            return EntitySerializer.Serialize(
                entities,
                retrievalInformation.SchemaTypes,
                isAdapterContext,
                HttpContext.GetDataTablesEcho(),
                totalEntityCount,
                totalEntityCount);
        }

        /// <summary>
        ///     Gets the legend for data tables.
        /// </summary>
        /// <returns>   The data table legend. </returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Viewer)]
        [HandleErrorPartialView]
        public virtual ActionResult DataTableLegend()
        {
            return PartialView();
        }

        public const string PlugInEntitySearchContext = "plugin";

        /// <summary>
        ///     Searches entities.
        /// </summary>
        /// <param name="partitionId">         Identifier for the partition. </param>
        /// <param name="pageSize">            Size of the page. </param>
        /// <param name="pageNumber">          The page number. </param>
        /// <param name="groupColumn">         Group column. </param>
        /// <param name="ascending">           True if ascending. </param>
        /// <param name="searchContext">       The search context. </param>
        /// <param name="extraInformation">    (Optional) Additional context information. </param>
        /// <param name="parentViewName">      (Optional) Name of the parent view. </param>
        /// <param name="parentViewController">(Optional) Name of the parent view controller. </param>
        /// <param name="fromAdapter">          (Optional) If the request is coming from adapter space or consolidated space. </param>
        /// <returns>   A Task&lt;ActionResult&gt; </returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        public virtual async Task<ActionResult> SearchEntities(Guid partitionId, int? pageSize, int? pageNumber,
            string groupColumn, bool? ascending, string searchContext, string extraInformation = null,
            string parentViewName = null, string parentViewController = null, bool? fromAdapter = null)
        {
            return
                await
                    InnerSearchEntitiesView(partitionId, pageSize, pageNumber, groupColumn, ascending, searchContext,
                        extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        ///     Searches entities partial view.
        /// </summary>
        /// <param name="partitionId">         Identifier for the partition. </param>
        /// <param name="pageSize">            Size of the page. </param>
        /// <param name="pageNumber">          The page number. </param>
        /// <param name="groupColumn">         Group column. </param>
        /// <param name="ascending">           True if ascending. </param>
        /// <param name="searchContext">       The search context. </param>
        /// <param name="extraInformation">    (Optional) Additional context information. </param>
        /// <param name="parentViewName">      (Optional) Name of the parent view. </param>
        /// <param name="parentViewController">(Optional) Name of the parent view controller. </param>
        /// <param name="fromAdapter">          (Optional) If the request is coming from adapter space or consolidated space. </param>
        /// <returns>   A Task&lt;ActionResult&gt; </returns>
        [HttpGet]
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public async Task<ActionResult> SearchEntitiesPartialView(Guid partitionId, int? pageSize, int? pageNumber,
            string groupColumn, bool? ascending, string searchContext, string extraInformation = null,
            string parentViewName = null, string parentViewController = null, bool? fromAdapter = null)
        {
            return
                await
                    InnerSearchEntitiesView(partitionId, pageSize, pageNumber, groupColumn, ascending, searchContext,
                        extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        ///     Searches for the entities and puts the results into a view.
        /// </summary>
        /// <param name="partitionId">id of the partition that the result is displayed from.</param>
        /// <param name="pageSize">Size of the page of the results.</param>
        /// <param name="pageNumber">The page number of the results.</param>
        /// <param name="groupColumn">The column according to which the results should be ordered.</param>
        /// <param name="ascending">
        ///     A value indicating whether the results should be ordered in ascending or descending
        ///     order.
        /// </param>
        /// <param name="searchContext">The context used for the scripting language.</param>
        /// <param name="extraInformation">The additional information provided by the plugin through the session.</param>
        /// <param name="parentViewName">The name of the parent view the request stemmed from.</param>
        /// <param name="parentViewController">Name of the parent view controller.</param>
        /// <param name="fromAdapter">If the request came from adapter space.</param>
        /// <returns>A view containing the search results.</returns>
        private async Task<ActionResult> InnerSearchEntitiesView(Guid partitionId, int? pageSize, int? pageNumber,
            string groupColumn, bool? ascending, string searchContext, string extraInformation, string parentViewName,
            string parentViewController = null, bool? fromAdapter = null)
        {
            DisableCacheability();

            var searchResponse = await InnerSearchEntities(partitionId, pageSize, pageNumber, groupColumn, ascending,
                searchContext);

            var retrievalInformation = searchResponse.Item1;

            var columnVisibility = _SearchColumnVisibilityConsumer.Get(partitionId);

            // The page number shown to the view defaults to DefaultSkip (0) while the page size
            // defaults to DefaultTake (20), so a request without paging arguments shows the first
            // page of 20.
            var viewInformation = new SearchEntitiesViewInformation(columnVisibility,
                retrievalInformation.SchemaTypes,
                partitionId, pageNumber ?? DefaultSkip, pageSize ?? DefaultTake, searchResponse.Item2, searchContext,
                await GetContextTitle(searchContext, partitionId))
            {
                IsAdapterContext = IsAdapterContext
            };

            // An empty string replaces a missing value so that later code never sees null.
            retrievalInformation.ExtraInformation = !string.IsNullOrEmpty(extraInformation)
                ? extraInformation
                : string.Empty;
            viewInformation.ExtraInformation = !string.IsNullOrEmpty(extraInformation)
                ? extraInformation
                : string.Empty;

            if (!string.IsNullOrEmpty(parentViewController))
            {
                viewInformation.ParentViewController = parentViewController;
                retrievalInformation.ParentViewController = parentViewController;
            }

            if (fromAdapter.HasValue)
            {
                viewInformation.FromAdapter = fromAdapter;
                retrievalInformation.FromAdapter = fromAdapter;
            }

            // Without a parent view this returns the full search page. With one, it returns a
            // partial view that is embedded in that parent.
            if (string.IsNullOrEmpty(parentViewName))
                return View("SearchEntities", viewInformation);

            retrievalInformation.ParentViewName = parentViewName;
            viewInformation.ParentViewName = parentViewName;

            DatatableSelectTypeRetrieval retrieval;
            // Each parent view name must be registered with the select-type provider. An
            // unregistered name is reported as a KeyNotFoundException, not as a blank view.
            if (!SingletonBase<DatatableSelectTypeRetrievalProvider, DatatableSelectTypeRetrievalProvider>.Instance.DatatableSelectTypeRetrieval
                .TryGetValue(viewInformation.ParentViewName, out retrieval))
                throw new KeyNotFoundException(
                    string.Format(HomeExtensionsResources.DatatableSelectTypeRetrievalProviderKeyNotFound,
                        viewInformation.ParentViewName));

            var datatableSelectType = retrieval(viewInformation);
            viewInformation.DatatableSelectType = datatableSelectType;

            return PartialView("SearchEntities", viewInformation);
        }

        /// <summary>
        ///     Searches for the entities and puts the results into a view.
        /// </summary>
        /// <param name="partitionId">id of the partition that the result is displayed from.</param>
        /// <param name="pageSize">Size of the page of the results.</param>
        /// <param name="pageNumber">The page number of the results.</param>
        /// <param name="groupColumn">The column according to which the results should be ordered.</param>
        /// <param name="ascending">
        ///     A value indicating whether the results should be ordered in ascending or descending
        ///     order.
        /// </param>
        /// <param name="searchContext">The context used for the scripting language.</param>
        /// <returns>A view containing the search results.</returns>
        private async Task<Tuple<EntityRetrievalInformation<AdapterEntityValueCollectionKey>, int>>
            InnerSearchEntities(Guid partitionId, int? pageSize, int? pageNumber, string groupColumn,
                bool? ascending, string searchContext)
        {
            var orderingInformation = ascending.HasValue
                ? new OrderingInformation
                {
                    Field = groupColumn,
                    Ascending = ascending.Value
                }
                : null;


            // Skip is pageSize times pageNumber, so pages are numbered from zero; for example
            // pageSize 20 and pageNumber 3 skip 60 entities. If either value is missing the
            // product is null and the skip falls back to 0.
            var retrievalInformation =
                await
                    CurrentRetrievalInformation(partitionId,
                        (pageSize*pageNumber) ?? 0, pageSize ?? DefaultTake, orderingInformation, searchContext);

            return new Tuple<EntityRetrievalInformation<AdapterEntityValueCollectionKey>, int>(
                retrievalInformation, retrievalInformation.TotalCount);
        }

        private EntityRetrieval GetEntityRetrieval(string context)
        {
            // The foreign context and an empty or blank context both use the standard entity
            // retrieval, because the constructor registers only the standard key with the shared
            // provider. Any other context must already be registered there, or a
            // KeyNotFoundException is thrown.
            if (context == ForeignEntitySearchContextKey || string.IsNullOrWhiteSpace(context))
                context = StandardEntitySearchContextKey;

            EntityRetrieval retrieval;
            if (!SingletonBase<AdapterContextProvider, AdapterContextProvider>.Instance.EntityRetrieval
                .TryGetValue(context, out retrieval))
                throw new KeyNotFoundException(
                    string.Format(HomeExtensionsResources.EntityRetrievalProviderKeyNotFound, context));

            return retrieval;
        }

        private PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey> GetPartitionSchemaContractRetrieval(
            string context)
        {
            PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey> retrieval;

            // A null or unknown context falls back to the first entry of the dictionary. The
            // fallback relies on the dictionary's enumeration order, which for the two entries
            // added in the constructor is normally the standard context.
            return context != null && SchemaContractRetrieval.TryGetValue(context, out retrieval)
                ? retrieval
                : SchemaContractRetrieval.First().Value;
        }

        private PartitionSchemaRetrieval GetPartitionSchemaRetrieval(string context)
        {
            PartitionSchemaRetrieval retrieval;

            // Like the schema contract lookup, a null or unknown context falls back to the first
            // registered schema retrieval.
            return context != null && SchemaRetrieval.TryGetValue(context, out retrieval)
                ? retrieval
                : SchemaRetrieval.First().Value;
        }

        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public virtual ActionResult RenderCurrentSearchTerms(Guid partitionId, string searchContext,
            string extraInformation = null, string parentViewName = null, string parentViewController = null,
            bool? fromAdapter = null)
        {
            DisableCacheability();

            return
                PartialView(
                    new EntitySearchTermsViewInformation
                    {
                        SearchContexts = _SearchInformationConsumer.Get(partitionId),
                        PartitionId = partitionId,
                        SearchContext = searchContext,
                        ExtraInformation = extraInformation,
                        ParentViewName = parentViewName,
                        ParentViewController = parentViewController,
                        FromAdapter = fromAdapter
                    });
        }

        /// <summary>
        ///     Adds an entity column search.
        /// </summary>
        /// <param name="partitionId">Id of the partition that the results should be obtained from.</param>
        /// <param name="columnKey">
        ///     A value indicating whether the results should be ordered in ascending or descending
        ///     order.
        /// </param>
        /// <param name="searchContext">The context used for the scripting language.</param>
        /// <param name="extraInformation">The additional information provided by the plugin through the session.</param>
        /// <param name="parentViewName">The name of the parent view the request stemmed from.</param>
        /// <param name="parentViewController">Name of the parent view controller.</param>
        /// <param name="fromAdapter">If the request came from adapter space.</param>
        /// <returns>A view containing the search results.</returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Viewer)]
        [HandleErrorPartialView]
        public virtual async Task<ActionResult> AddEntityColumnSearch(Guid partitionId, string columnKey,
            string searchContext = null, string extraInformation = null, string parentViewName = null,
            string parentViewController = null, bool? fromAdapter = null)
        {
            DisableCacheability();

            var partitionSchemaContractRetrieval = GetPartitionSchemaContractRetrieval(searchContext);

            var schema = await partitionSchemaContractRetrieval.Invoke(partitionId);

            // The column key must exist in the schema contract and its type must have a search
            // utility, or the indexer throws.
            var fieldDefinitionType = schema[columnKey];

            var searchUtility = _InterfaceEntityValueTypeSearchUtilities.Value[fieldDefinitionType];

            // A new search uses the "Value" operator group when the value type supports it.
            // Otherwise it uses "Is-Null", which needs no value.
            var searchType = searchUtility.SupportedOperatorUtilities.ContainsKey("Value") ? "Value" : "Is-Null";

            return ReadCreateOrEditColumnSearch(partitionId, columnKey, fieldDefinitionType,
                new IdentifierEntitySearchInformation(columnKey, null, null, searchType), null, false,
                searchUtility, searchContext, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        ///     Updates an entity column search.
        /// </summary>
        /// <param name="partitionId">Id of the partition that the results should be obtained from.</param>
        /// <param name="searchId">Id of the search that should be updated.</param>
        /// <param name="searchTerms">term identifier of the OperatorSelection that should be updated</param>
        /// <param name="extraInformation">The additional information provided by the plugin through the session.</param>
        /// <param name="parentViewName">The name of the parent view the request stemmed from.</param>
        /// <param name="parentViewController">Name of the parent view controller.</param>
        /// <param name="fromAdapter">If the request came from adapter space.</param>
        /// <returns>A view containing the results of the search.</returns>
        [HttpGet]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        [HandleErrorPartialView]
        public virtual async Task<ActionResult> UpdateEntityColumnSearch(Guid partitionId, Guid searchId,
            string searchTerms, string extraInformation = null, string parentViewName = null,
            string parentViewController = null, bool? fromAdapter = null)
        {
            DisableCacheability();

            var currentSearchContainers = _SearchInformationConsumer.Get(partitionId);

            // When there are no saved searches, the user is sent back to the default search with
            // no paging, ordering or context.
            if (currentSearchContainers == null)

                return await SearchEntities(partitionId, null, null, null, null, null);

            // This indexer is used before the ContainsKey check below, so an unknown search id
            // depends on how the consumer's indexer handles a missing key.
            var context = currentSearchContainers[searchId];

            if (context == null)
                return View("UnsupportedEntityColumnSearch");

            // The searchTerms argument is passed as the schema context name, so a null or unknown
            // value falls back to the first registered contract.
            var fieldDefinitionType = (await GetPartitionSchemaContractRetrieval(searchTerms).Invoke(partitionId))[
                context.Identifier];

            // This checks the key only after the indexer and schema lookup above have already run.
            if (!currentSearchContainers.ContainsKey(searchId))

                return await SearchEntities(partitionId, null, null, null, null, null);

            return ReadCreateOrEditColumnSearch(partitionId, context.Identifier, fieldDefinitionType, context,
                searchId, true,
                _InterfaceEntityValueTypeSearchUtilities.Value[fieldDefinitionType],
                searchTerms, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        ///     Post an entity column search.
        /// </summary>
        /// <param name="viewInformation">Object needed to keep the information regarding the change in the session.</param>
        /// <returns>A view of the search result.</returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        public virtual async Task<ActionResult> EntityColumnSearch(EntityColumnSearchViewInformation viewInformation)
        {
            await
                WriteCreateOrEditColumnSearch(viewInformation, _EntityValueTypeSearchUtilities.Value,
                    viewInformation.SearchContext);

            if (string.IsNullOrEmpty(viewInformation.ParentViewName))
                return RedirectToAction("SearchEntities", new {viewInformation.PartitionId});

            var routeValues = ColumnSearchRouteValueByViewInformation(viewInformation);

            return RedirectToAction(viewInformation.ParentViewName, viewInformation.ParentViewController,
                routeValues);
        }

        /// <summary>
        ///     Post a submission to remove an entity column search.
        /// </summary>
        /// <param name="partitionId">The id of the partition that the original results should be obtained from.</param>
        /// <param name="searchContainerId">The id of the edit mode search container to remove.</param>
        /// <param name="extraInformation">The additional information provided by the plugin through the session.</param>
        /// <param name="parentViewName">The name of the parent view the request stemmed from.</param>
        /// <param name="parentViewController">Name of the parent view controller.</param>
        /// <param name="fromAdapter">If the request came from adapter space.</param>
        /// <returns>A view containing the results of the search</returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.Modifier)]
        public virtual ActionResult SubmitRemoveEntityColumnSearch(Guid partitionId, Guid searchContainerId,
            string extraInformation = null, string parentViewName = null, string parentViewController = null,
            bool? fromAdapter = null)
        {
            // Removing a search changes only session state, and the user is then redirected back
            // to a freshly rendered search.
            _SearchInformationConsumer.Remove(partitionId, searchContainerId);

            if (string.IsNullOrEmpty(parentViewName))
                return RedirectToAction("SearchEntities", new {partitionId});

            var routeValue = ColumnSearchRouteValue(extraInformation, parentViewName, parentViewController, fromAdapter);

            return RedirectToAction(parentViewName, parentViewController, routeValue);
        }

        /// <summary>
        ///     Post a submission to Toggle an entity search column.
        /// </summary>
        /// <param name="partitionId">The id of the partition that the results should be obtained from.</param>
        /// <param name="columnName">The name of the column to toggle.</param>
        /// <param name="extraInformation">The additional information provided by the plugin through the session.</param>
        /// <param name="parentViewName">The name of the parent view the request stemmed from.</param>
        /// <param name="parentViewController">Name of the parent view controller.</param>
        /// <param name="fromAdapter">If the request came from adapter space.</param>
        /// <returns>A view with the results of the modified search.</returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.Viewer)]
        public virtual ActionResult ToggleEntitySearchColumn(Guid partitionId, string columnName,
            string extraInformation = null, string parentViewName = null, string parentViewController = null,
            bool? fromAdapter = null)
        {
            // Column visibility is toggled per partition in the session, so a repeated request
            // shows the column again.
            _SearchColumnVisibilityConsumer.Toggle(partitionId, columnName);

            if (string.IsNullOrEmpty(parentViewName))
                return RedirectToAction("SearchEntities", new {partitionId});

            var routeValue = ColumnSearchRouteValue(extraInformation, parentViewName, parentViewController, fromAdapter);

            return RedirectToAction(parentViewName, parentViewController, routeValue);
        }

        private static object ColumnSearchRouteValue(string extraInformation, string parentViewName,
            string parentViewController, bool? fromAdapter)
        {
            var viewInformation = new EntityColumnSearchViewInformation
            {
                ExtraInformation = extraInformation,
                ParentViewName = parentViewName,
                ParentViewController = parentViewController
            };

            if (fromAdapter.HasValue)
                viewInformation.FromAdapter = fromAdapter;

            var routeValues = ColumnSearchRouteValueByViewInformation(viewInformation);
            return routeValues;
        }

        private static object ColumnSearchRouteValueByViewInformation(EntityColumnSearchViewInformation viewInformation)
        {
            SearchRetrieval retrieval;
            // The route values for a redirect back to a parent view come from a retrieval
            // registered under that view name, which must exist.
            if (!SingletonBase<SearchRetrievalProvider, SearchRetrievalProvider>.Instance.SearchRetrieval.TryGetValue(
                viewInformation.ParentViewName, out retrieval))
                throw new KeyNotFoundException(
                    string.Format(HomeExtensionsResources.SearchRetrievalProviderKeyNotFound,
                        viewInformation.ParentViewName));

            return retrieval(viewInformation);
        }

        /// <summary>
        ///     Creates a partial view that is used to edit and create an entity column search. If one is edited or created the
        ///     route value is returned accompanied by the parent view name. These are used in the meantime to GET the current view
        ///     to edit/create the search.
        /// </summary>
        /// <typeparam name="TKey">The type of the schema key.</typeparam>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="partitionId">The id of the partition that the results should be obtained from.</param>
        /// <param name="identifier">The identifier of the entity of which the column that should be search.</param>
        /// <param name="fieldDefinition">The field definition of the column that should be search.</param>
        /// <param name="searchInformation">Object that holds information regarding the search.</param>
        /// <param name="searchId">A search identifier.</param>
        /// <param name="edit">
        ///     A value indicating whether the search should be edited (if false the search is to be
        ///     created).
        /// </param>
        /// <param name="searchUtility">
        ///     The utility that is used to create different operators for searching and casting of the
        ///     value for use in the search.
        /// </param>
        /// <param name="parentViewName">The name of the parent view the request stemmed from.</param>
        /// <param name="parentViewController">Name of the parent view controller.</param>
        /// <param name="extraInformation">The additional information provided by the plugin through the session.</param>
        /// <param name="context">The context.</param>
        /// <param name="fromAdapter">If the request came from adapter space.</param>
        /// <returns>A view containing the edit/create column search.</returns>
        private ActionResult ReadCreateOrEditColumnSearch<TKey, TEntity>(Guid partitionId,
            string identifier, ValueType fieldDefinition,
            IIdentifierEntitySearchInformation searchInformation, Guid? searchId, bool edit,
            IOperableIdentifierEntitySearchUtility
                <IOperatorEntitySearchUtility<TKey, TEntity, TEntity>, TKey, TEntity, TEntity> searchUtility,
            string context, string extraInformation = null, string parentViewName = null,
            string parentViewController = null, bool? fromAdapter = null) where TEntity : IAdapterEntity
        {
            // These default to today, the current time and false, and pre-fill the editor when the
            // search has no stored value for these types.
            var dateTimeNow = DateTime.Today;
            var currentTimeOfDayNow = DateTime.Now;
            var timeSpanTimeOfDayNow = currentTimeOfDayNow.TimeOfDay;
            var boolValueFalse = false;

            var utilityDictionaryByOperator =
                searchUtility.SupportedOperatorUtilities.ToDictionary(
                    field => field.Key,
                    field =>
                        field.Value.ToDictionary(utility => utility.Key, utility => (IDisplayOperatorEntitySearchUtility)utility.Value));

            var operatorSelectionToOperatorMapping =
                utilityDictionaryByOperator.ToDictionary(
                    utilityPair => utilityPair.Key,
                    utilityPair => (string) null);

            var operatorsByAttributeTerm =
                utilityDictionaryByOperator.ToDictionary(
                    utilityPair => utilityPair.Key,
                    utilityPair => utilityPair.Value.Keys.ToArray());

            var attribute = searchInformation.Attribute;

            operatorSelectionToOperatorMapping[attribute] = searchInformation.Operator;

            var currentOperators = utilityDictionaryByOperator[attribute];

            // A new search has no operator yet, so it takes the first operator utility of the
            // attribute. An operator that is set must exist for that attribute, or the dictionary
            // lookup throws.
            var currentUtility = searchInformation.Operator == null? currentOperators.First().Value : currentOperators[searchInformation.Operator];

            // Stored dates are parsed with the invariant culture they are written in. Values must
            // be in a form that DateTime.Parse, TimeSpan.Parse or bool.Parse accepts, or the view
            // fails with a format exception.
            if (searchInformation.Value != null)
                switch (currentUtility.ValueType)
                {
                    case ValueType.Date:
                        dateTimeNow = DateTime.Parse(searchInformation.Value, CultureInfo.InvariantCulture);
                        break;
                    case ValueType.DateTime:
                        currentTimeOfDayNow = DateTime.Parse(searchInformation.Value, CultureInfo.InvariantCulture);
                        break;
                    case ValueType.Timespan:
                        timeSpanTimeOfDayNow = TimeSpan.Parse(searchInformation.Value);
                        break;
                    case ValueType.Boolean:
                        boolValueFalse = bool.Parse(searchInformation.Value);
                        break;
                }

            var editSearchColumnViewInformation = new EntityColumnSearchViewInformation
                                                {

                                                    EditMode = edit, SearchId = searchId ?? Guid.Empty, PartitionId = partitionId,
                                                    SchemaKeyIdentifier = identifier, Attribute = attribute,
                                                    OperatorSelections = operatorSelectionToOperatorMapping,
                                                    AvailableOperatorSelections = operatorsByAttributeTerm,
                                                    CompleteAvailableOperatorSelections = utilityDictionaryByOperator,
                                                    Value = searchInformation.Value, DateValue = dateTimeNow,
                                                    DateTimeValue = currentTimeOfDayNow,
                                                    BooleanValue = boolValueFalse,
                                                    TimeSpanValue = timeSpanTimeOfDayNow,
                                                    FieldDefinitionType =
                                                        fieldDefinition, SearchContext = context, ExtraInformation = extraInformation ?? string.Empty,
                                                    ParentViewName = parentViewName ?? string.Empty,
                                                    ParentViewController = parentViewController ?? string.Empty,
                                                    FromAdapter = fromAdapter
                                                };

            return PartialView("EntityColumnSearch", editSearchColumnViewInformation);
        }

        /// <summary>
        ///     Add or update an entity column search from a view information.
        /// </summary>
        /// <typeparam name="TKey">The type of the schema key.</typeparam>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="viewInformation">Object that holds the information regarding the search.</param>
        /// <param name="utilities">
        ///     The utility that is used to create different operators for searching and casting of the
        ///     value for use in the search.
        /// </param>
        /// <param name="context">The context.</param>
        private async Task WriteCreateOrEditColumnSearch<TKey, TEntity>(
            EntityColumnSearchViewInformation viewInformation,
            IDictionary<ValueType,
                IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<TKey, TEntity, TEntity>, TKey, TEntity
                    , TEntity>> utilities, string context) where TEntity : IAdapterEntity
        {
            var partitionId = viewInformation.PartitionId;

            var attribute = viewInformation.Attribute;

            // The posted form must contain an operator selection for the chosen attribute, or this
            // lookup throws before anything is saved.
            var searchOperator = viewInformation.OperatorSelections[attribute];

            var identifier = viewInformation.SchemaKeyIdentifier;

            var fieldDefinitionType =
                (await GetPartitionSchemaContractRetrieval(context).Invoke(partitionId))[
                    identifier];

            var utility = utilities[fieldDefinitionType].SupportedOperatorUtilities[attribute][searchOperator];

            string searchValue;

            // Only scripted searches turn the typed date, time, span or boolean fields into text.
            // Otherwise the raw text Value is stored as it is.
            if (viewInformation.IsScripted)
                switch (((IDisplayOperatorEntitySearchUtility)utility).ValueType)
                {
                    case ValueType.Date:
                        // Scripted date values use an invariant-culture format with abbreviated
                        // month names, for example "05/Mar/2024", so the stored text does not
                        // depend on the server culture.
                        searchValue = viewInformation.DateValue.ToString(
                            "dd/MMM/yyyy", CultureInfo.InvariantCulture);
                        break;
                    case ValueType.DateTime:
                        searchValue = viewInformation.DateTimeValue.ToString(
                            "dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                        break;
                    case ValueType.Timespan:
                        searchValue = viewInformation.TimeSpanValue.ToString();
                        break;
                    case ValueType.Boolean:
                        searchValue = viewInformation.BooleanValue.ToString(CultureInfo.InvariantCulture);
                        break;
                    default:
                        searchValue = viewInformation.Value;
                        break;
                }
            else searchValue = viewInformation.Value;

            var informationVariable = new IdentifierEntitySearchInformation(identifier, searchOperator, searchValue,
                attribute);

            // Edit mode replaces the search with the posted SearchId, while create mode adds a new
            // search with its own id inside the session.
            if (viewInformation.EditMode)
                _SearchInformationConsumer.Update(partitionId,
                    viewInformation.SearchId, informationVariable);
            else
                _SearchInformationConsumer.Add(partitionId, informationVariable);
        }

        /// <summary>
        ///     Retrieve a rentrieval information for a single entity.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <param name="entityId">     Identifier for the entity. </param>
        /// <param name="context">      The context. </param>
        /// <returns>   A Task resulting in an <see cref="EntityRetrievalInformation" />. </returns>
        private async Task<EntityRetrievalInformation<AdapterEntityValueCollectionKey>> SingleEntityRetrievalInformation(
            Guid partitionId,
            Guid entityId, string context)
        {
            return new EntityRetrievalInformation<AdapterEntityValueCollectionKey>(
                partitionId,
                0,
                1,
                null,
                await GetPartitionSchemaContractRetrieval(context).Invoke(partitionId),
                new[]
                {
                    new FilterInformation
                    {
                        // The entity identifier is matched as text, using the Guid's default "D"
                        // format.
                        Field = "EntityId",
                        Operator = "==",
                        Value = entityId.ToString()
                    }
                },
                await GetPartitionSchemaRetrieval(context).Invoke(partitionId),
                null,
                null
                );
        }

        /// <summary>
        ///     Retrieve a retrieval information.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <param name="skip">         The skip. </param>
        /// <param name="take">         The take. </param>
        /// <param name="orderingInformation"> (Optional) Ordering Information. </param>
        /// <param name="context">      The context. </param>
        /// <param name="extraInformation"> (Optional) Additional context information. </param>
        /// <param name="parentViewName">   (Optional) Name of the parent view. </param>
        /// <returns>   An <see cref="EntityRetrievalInformation" />. </returns>
        private async Task<EntityRetrievalInformation<AdapterEntityValueCollectionKey>> CurrentRetrievalInformation(
            Guid partitionId,
            int? skip, int? take, OrderingInformation orderingInformation, string context, string extraInformation = null, string parentViewName = null)
        {
            // The retrieval reads the search terms through the session accessor, so it has to run
            // inside a request that has a session.
            var sessionContainers = _SearchInformationConsumer.Get(partitionId);


            // Every search term saved in the session for this partition becomes a filter, so the
            // page reflects the user's current search terms.
            return new EntityRetrievalInformation<AdapterEntityValueCollectionKey>(
                partitionId,
                skip,
                take,
                orderingInformation,
                await GetPartitionSchemaContractRetrieval(context).Invoke(partitionId),
                sessionContainers == null
                    ? new FilterInformation[0]
                    : sessionContainers.Values.Select(Convert).ToArray(),
                await GetPartitionSchemaRetrieval(context).Invoke(partitionId),
                extraInformation,
                parentViewName
            );
        }

        /// <summary>
        ///     Convert an information from the search information container to a information needed by the search retrieval
        ///     information.
        /// </summary>
        /// <param name="info">Object that represents the search term.</param>
        /// <returns>A container to be used by the retrival information when determining what entities to obtain.</returns>
        private static FilterInformation Convert(IIdentifierEntitySearchInformation info)
            => new FilterInformation
            {
                Field = info.Identifier,
                Operator = info.Operator,
                Value = info.Value
            };

        /// <summary>
        ///     Retrieve a data tables retrieval information.
        /// </summary>
        /// <param name="partitionId">  Identifier for the partition. </param>
        /// <param name="searchContext">      The search context. </param>
        /// <param name="extraInformation"> (Optional) Additional context information. </param>
        /// <param name="parentViewName">   (Optional) Name of the parent view. </param>
        /// <returns>   A Task resulting in an <see cref="EntityRetrievalInformation" />. </returns>
        private async Task<EntityRetrievalInformation<AdapterEntityValueCollectionKey>>
            DataTablesRetrievalInformation(Guid partitionId, string searchContext, string extraInformation, string parentViewName)
        {
            var dataTablesInformation = _DataTablesInformationFactory.Value.CreateComponent(HttpContext.Request);

            var orderingInformation = new List<OrderingInformation>();

            var directions = dataTablesInformation.Sorting.Directions;
            var sortedColumns = dataTablesInformation.Sorting.Columns;
            var columnNames = dataTablesInformation.Columns;
            var isSortable = dataTablesInformation.Sorting.AreSortable;

            // Only columns that the DataTables request marks as sortable become ordering entries.
            // The key is the position in the sort list and the value is the column index, so both
            // arrays have to be indexed with the right one.
            sortedColumns.Visit(
                pair =>
                {
                    var sortingColumnIndex = pair.Key;
                    var columnIndex = pair.Value;

                    if (isSortable[sortingColumnIndex])
                    {
                        orderingInformation.Add(new OrderingInformation
                        {
                            Field = columnNames[columnIndex],
                            Ascending = directions[sortingColumnIndex] == SortDirection.Ascending
                        });
                    }
                });

            // Only the first sortable column is used for ordering; any further sort columns in the
            // request are ignored.
            var retrievalInformation = await CurrentRetrievalInformation(partitionId,
                dataTablesInformation.Start, dataTablesInformation.Length, orderingInformation.FirstOrDefault(),
                searchContext, extraInformation, parentViewName);

            return retrievalInformation;
        }

        private IEnumerable<EntityInformation> CurrentEntities(
            EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            // This blocks on the asynchronous search with .Result, because the EntityRetrieval
            // delegate is synchronous. The total count is written back onto the retrieval
            // information so callers can read it after enumerating.
            var resultSet = EntityClient.SearchEntitiesAsync(information.Partition, new SearchInformation
            {
                FilterInformation = information.FilterInformation.ToArray(),
                OrderingInformation = information.OrderingInformation,
                Skip = information.Skip ?? 0,
                Take = information.Take ?? DefaultTake
            })
                .Result;

            // Callers read TotalCount after they invoke the retrieval, so this assignment has to
            // happen before the method returns. The count is the size of the whole filtered set,
            // not of the returned page.
            information.TotalCount = resultSet.Count;

            return resultSet.Entities;
        }
    }
}
