/*
 * Serves the pages and form posts for managing lockers. It lists, creates, edits, deletes, clears
 * and baselines lockers, edits their schema rows and field priorities, and searches and views
 * their entities. Each action calls remote clients such as LockerClient, LinkClient, AdapterClient
 * and ConnectorClient, most often through HandleRemoteException, maps the results onto view-model
 * objects, and returns a view, a partial view or a redirect. Column search filters are kept in
 * session state per partition by _SearchContainersConsumer, and CurrentRetrievalInformation merges
 * them with paging, ordering and schema for the search and data-table actions. The constructor
 * registers context-keyed retrievals and join-view callbacks in shared provider singletons under
 * the key constants.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Scheduling.Timing;
using ZenmeDor.Web;
using ZenmeDor.Web.Client;

using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.ViewModels;

using Elmerio.Product.IdentityBroker;

using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    using IdentityBroker = Elmerio.Product.IdentityBroker;
    using Plus = Elmerio.Product.Plus;

    /// <summary>
    /// Locker Controller
    /// </summary> 
    public partial class LockerController
        : PlusControllerBase
    {

        #region Constants

        /// <summary>
        /// The Locker Controller Name
        /// </summary>
        public const string LockerControllerName = "Locker";

        /// <summary>
        /// The locker entities search key
        /// </summary>
        public const string LockerEntitySearchContextKey = "lockerEntities";

        /// <summary>
        /// The unconnected adapter entities search key
        /// </summary>
        public const string UnconnectedAdapterEntitySearchContextKey = "unconnectedAdapterEntities";

        /// <summary>
        /// The connected adapter entities search key
        /// </summary>
        public const string ConnectedAdapterEntitySearchContextKey = "connectedAdapterEntities";

        /// <summary>
        /// The unconnected locker entities search key
        /// </summary>
        public const string UnconnectedLockerEntitySearchContextKey = "unconnectedLockerEntities";

        /// <summary>
        /// The connected locker entities search key
        /// </summary>
        public const string ConnectedLockerEntitySearchContextKey = "connectedLockerEntities";

        /// <summary>
        /// The add manual joins search retrieval key
        /// </summary>
        public const string AddManualJoinsSearchRetrievalKey = "AddManualJoins";

        /// <summary>
        /// The delete joins search retrieval key
        /// </summary>
        public const string DeleteJoinsSearchRetrievalKey = "DeleteJoins";

        /// <summary>
        /// The add manual joins datatable select type retrieval key
        /// </summary>
        public const string AddManualJoinsDatatableSelectTypeRetrievalKey = "AddManualJoins";

        /// <summary>
        /// The delete joins datatable select type retrieval key
        /// </summary>
        public const string DeleteJoinsDatatableSelectTypeRetrievalKey = "DeleteJoins";

        /// <summary>
        /// The standard entity search context key
        /// </summary>
        public const string StandardEntitySearchContextKey = "all";

        /// <summary>
        /// The foreign entity search context key
        /// </summary>
        public const string ForeignEntitySearchContextKey = "foreign";

        /// <summary>
        /// The plug-in entity search context
        /// </summary>
        public const string PlugInEntitySearchContext = "plugin";

        /// <summary>
        /// The locker view entity scope name
        /// </summary>
        public const string LockerViewEntityScopeName = "locker";

        /// <summary>
        /// The adapter view entity scope name
        /// </summary>
        public const string AdapterViewEntityScopeName = "adapter";

        /// <summary>
        /// The connector view entity scope name
        /// </summary>
        public const string ConnectorViewEntityScopeName = "connector";

        #endregion

        #region Private Fields

        /// <summary>
        /// Lazily built map from each ValueType to the search utility for concrete LockerEntity
        /// values. EntityColumnSearch hands it to WriteCreateOrEditColumnSearch, which indexes it
        /// by field type, then attribute, then operator to find how a posted value is formatted.
        /// The Lazy defers building the map until the first column search is written on this
        /// controller instance.
        /// </summary>
        private readonly Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.LockerEntity>, AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.LockerEntity>>> _LockerEntityValueTypeSearchUtilities
            = new Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.LockerEntity>, AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.LockerEntity>>>(() =>
                new ValueTypeUtilityDictionary<AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.ILockerEntity>(s => s));

        /// <summary>
        /// Per-ValueType search utility map built the same way as the locker map, with an identity
        /// projection, but typed for AdapterEntity values over IAdapterEntity.
        /// </summary>
        private readonly Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>, AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>>> _AdapterEntityValueTypeSearchUtilities
            = new Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>, AdapterEntityValueCollectionKey, AdapterEntity, AdapterEntity>>>(() =>
                new ValueTypeUtilityDictionary<AdapterEntityValueCollectionKey, AdapterEntity, IAdapterEntity>(s => s));

        /// <summary>
        /// Lazily created factory that reads DataTables paging, column and sorting parameters from
        /// an HttpRequestBase. DataTablesRetrievalInformation calls it with the current request, so
        /// it is only usable while a request is being handled.
        /// </summary>
        private readonly Lazy<IPlugInFactory<DataTablesInformation, HttpRequestBase>> _DataTablesInformationFactory
            = new Lazy<IPlugInFactory<DataTablesInformation, HttpRequestBase>>(() => new DataTablesInformationFactory(new DataTablesSortingInformationFactory()));

        /// <summary>
        /// Per-ValueType search utility map over the ILockerEntity interface, used on the read
        /// side: AddEntityColumnSearch and UpdateEntityColumnSearch index it by the column's field
        /// type to get the operator utilities shown in the column search form.
        /// </summary>
        private readonly Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity>, AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity>>> _InterfaceEntityValueTypeSearchUtilities
            = new Lazy<IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity>, AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity>>>(() =>
                new ValueTypeUtilityDictionary<AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity>(s => s));

        /// <summary>
        /// Row offset used when paging arguments are absent; InnerSearchEntitiesView falls back to
        /// it when pageSize or pageNumber is null.
        /// </summary>
        private const int DefaultSkip = 0;

        /// <summary>
        /// Page size used when none is given, both for the search view's paging and for the Take of
        /// the SearchInformation built in InnerRetrievalToResults.
        /// </summary>
        private const int DefaultTake = 20;

        /// <summary>
        /// Columns resolved outside the partition schema, with fixed value types.
        /// AddEntityColumnSearch, UpdateEntityColumnSearch and WriteCreateOrEditColumnSearch check
        /// this map before the schema types, so EntityId resolves to Guid and DN to String even
        /// when the schema holds no entry for them.
        /// </summary>
        private readonly IDictionary<AdapterEntityValueCollectionKey, ValueType> _NoneSchemaColumns
            = new Dictionary<AdapterEntityValueCollectionKey, ValueType>
            {
                {"EntityId", ValueType.Guid},
                {"DN", ValueType.String}
            };

        /// <summary>
        /// Holds each partition's column search containers in session state. The search actions
        /// add, update, remove and read them, and CurrentRetrievalInformation turns them into
        /// filter information for every retrieval.
        /// </summary>
        private readonly EntitySearchInformationConsumer _SearchContainersConsumer;

        /// <summary>
        /// Holds per partition which search columns are visible, also in session state;
        /// ToggleEntitySearchColumn flips one column and InnerSearchEntitiesView passes the current
        /// set to the search view.
        /// </summary>
        private readonly EntitySearchColumnVisibilityConsumer _SearchColumnVisibilityConsumer;

        #endregion

        #region Properties

        /// <summary>
        /// The schema retrievals by search context.
        /// </summary>
        protected IDictionary<string, PartitionSchemaRetrieval> SchemaRetrieval { get; }

        /// <summary>
        /// The schema contract retrievals by search context.
        /// </summary>
        protected IDictionary<string, PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey>> SchemaContractRetrieval { get; }

        /// <summary>
        /// Entity retrievals for the locker search contexts, filled by the constructor with three
        /// entries; GetEntityRetrieval picks one by context name and falls back to the first entry.
        /// </summary>
        private IDictionary<string, LockerEntityRetrieval> EntityRetrieval { get; } = new Dictionary<string, LockerEntityRetrieval>();

        #endregion

        #region Constructors

        /// <summary>
        ///  Creates a new controller instance.
        /// </summary> 
        public LockerController()
        {
            // Registers an entity retrieval per search context. The three locker contexts go into
            // this instance's EntityRetrieval dictionary, while the two adapter contexts are
            // assigned into the shared AdapterContextProvider singleton, so every construction of
            // this controller reassigns those shared keys.
            EntityRetrieval[LockerEntitySearchContextKey] = new LockerEntityRetrieval(LockerEntities);
            AdapterContextProvider.Instance.EntityRetrieval[UnconnectedAdapterEntitySearchContextKey] = new EntityRetrieval(UnconnectedAdapterEntities);
            AdapterContextProvider.Instance.EntityRetrieval[ConnectedAdapterEntitySearchContextKey] = new EntityRetrieval(ConnectedAdapterEntities);
            EntityRetrieval[UnconnectedLockerEntitySearchContextKey] = new LockerEntityRetrieval(UnconnectedLockerEntities);
            EntityRetrieval[ConnectedLockerEntitySearchContextKey] = new LockerEntityRetrieval(ConnectedLockerEntities);

            // Registers the route-value builders for the two join views in the shared
            // SearchRetrievalProvider, under keys equal to the view names that
            // InnerSearchEntitiesView compares ParentViewName against.
            SearchRetrievalProvider.Instance.SearchRetrieval[AddManualJoinsSearchRetrievalKey] = AddManualJoinsSearchRetrieval;
            SearchRetrievalProvider.Instance.SearchRetrieval[DeleteJoinsSearchRetrievalKey] = DeleteJoinsSearchRetrieval;

            // Both join keys share one select-type rule: single Select for the add-manual-joins
            // parent view, Checkbox for any other parent, and None when there is no parent.
            DatatableSelectTypeRetrievalProvider.Instance.DatatableSelectTypeRetrieval[AddManualJoinsDatatableSelectTypeRetrievalKey] = AddManualJoinsOrDeleteJoinDatatableSelectTypeRetrieval;
            DatatableSelectTypeRetrievalProvider.Instance.DatatableSelectTypeRetrieval[DeleteJoinsDatatableSelectTypeRetrievalKey] = AddManualJoinsOrDeleteJoinDatatableSelectTypeRetrieval;

            // Supplies the dynamic breadcrumb title named by LockerDetails' DynamicTitle. The
            // LockerId value comes from the route id through that action's DynamicValueMapping;
            // the lambda parses it with Guid.Parse, which throws on a malformed id, waits
            // synchronously on the configuration call and returns the locker's display name.
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval("LockerDetailsDynamic", (node, attribute, context, values, data, postedData, stringData) =>
            {
                string lockerId = values["LockerId"].ToString();
                var lockerInformation = LockerClient.GetLockerConfigurationAsync(Guid.Parse(lockerId)).Result;
                return lockerInformation.DisplayName;
            });

            // The consumers get a lambda instead of the Session value because the controller has
            // no request context while it is being constructed; Session is read each time a
            // consumer touches it.
            _SearchContainersConsumer = new EntitySearchInformationConsumer(() => Session);
            _SearchColumnVisibilityConsumer = new EntitySearchColumnVisibilityConsumer(() => Session);
            // Only the locker-entities context has its own schema contract retrieval;
            // GetPartitionSchemaContractRetrieval sends any other or null context to the first
            // entry, which as built here is this same one.
            SchemaContractRetrieval = new Dictionary<string, PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey>>
            {
                {LockerEntitySearchContextKey, DefaultPartitionSchemaContract}
            };
            // One schema retrieval under the standard context key; GetPartitionSchemaRetrieval
            // resolves every other or null context to the first entry.
            SchemaRetrieval = new Dictionary<string, PartitionSchemaRetrieval>()
            {
                {StandardEntitySearchContextKey, DefaultPartitionSchema}
            };
        }

        #endregion

        //
        // GET
        //

        #region Lockers Views

        /// <summary>
        ///  Retrieves an instance of <see cref="ActionResult"/>.
        /// </summary>
        /// <returns>
        ///  Locker view.
        /// </returns>
        [HttpGet, ElmerioSiteNode("LockersIndex",
            typeof(LockerSiteMapResources), "HomeIndex", Area = "Extensibility")]
        public async Task<ActionResult> LockersIndex()
        {
            DisableCacheability();
            // Builds the full page from every locker configuration converted to view objects; the
            // Lockers action renders the same list as a partial.
            var model = new LockersIndexViewInformation { Lockers = await GetAllLockerViewInformations() };
            return View(model);
        }

        #endregion

        #region Lockers Operations

        /// <summary>
        /// The locker index operations
        /// </summary>
        /// <param name="lockers">The lockers.</param>
        /// <param name="function">The function.</param>   
        [HttpPost, ElmerioSiteNode("LockerLockerIndexOperations", typeof(LockerSiteMapResources), "LockersIndex")]
        public async Task LockerIndexOperations(IEnumerable<Guid> lockers, string function)
        {
            // Applies one bulk operation to every selected id: it builds one remote task per id
            // and awaits them together through WhenAllComplete. A function other than Delete,
            // Clear or Baseline matches no case and does nothing, and the action returns no
            // content in any case. A null lockers list makes Select throw inside the lambda.
            switch (function)
            {
                case "Delete":

                    await HandleRemoteException(() => lockers.Select(id => LockerClient.DeleteLockerAsync(id)).WhenAllComplete());
                    break;

                case "Clear":

                    await HandleRemoteException(() => lockers.Select(id => LockerClient.ClearLockerAsync(id)).WhenAllComplete());
                    break;

                case "Baseline":

                    // Baseline expands per locker into a baseline synchronization of each of its
                    // links, see InnerLockerBaseline.
                    await HandleRemoteException(() => lockers.Select(InnerLockerBaseline).WhenAllComplete());
                    break;
            }

        }

        /// <summary>
        /// Add manual joins to the a locker
        /// </summary>
        /// <param name="linkId">The link id.</param>
        /// <param name="adapterEntityId">The adapter entity id.</param>
        /// <param name="adapterPartitionId">The adapter partition id.</param>
        /// <param name="lockerEntityId">The locker entity id.</param>
        /// <param name="lockerPartitionId">The locker partition id.</param>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task AddManualJoins(Guid linkId, Guid adapterEntityId, Guid adapterPartitionId, Guid lockerEntityId, Guid lockerPartitionId)
        {
            try
            {
                // Both entity ids must be chosen; otherwise no remote call is made and the
                // not-selected message is stored instead. TempData keeps the message for the
                // following request.
                if (adapterEntityId != Guid.Empty && lockerEntityId != Guid.Empty)
                {
                    await HandleRemoteException(() => LinkClient.AddManualConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId));
                    TempData["message"] = LinkResources.EntitiesJoinedText;
                }
                else
                {
                    TempData["message"] = LinkResources.AddManualJoinsEntityNotSelectedText;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised in the try block is reported as the TempData message
                // instead of surfacing as an error response.
                TempData["message"] = ex.Message;
            }
        }

        /// <summary>
        /// Delete joins of locker  
        /// </summary>
        /// <param name="linkId">The link id.</param>  
        /// <param name="entityIds">The entity ids.</param>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="isAdapterEntities">if set to <c>true</c> [is adapter entities].</param>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task DeleteJoins(Guid linkId, IEnumerable<Guid> entityIds, Guid partitionId, bool isAdapterEntities)
        {
            try
            {
                // Chooses between removing connections by adapter entity or by locker entity; both
                // branches remove one connection per id for the same link and partition and await
                // them together. The cast on the first lambda gives the conditional expression a
                // delegate type.
                Func<IEnumerable<Guid>, Task> action = isAdapterEntities ? (Func<IEnumerable<Guid>, Task>)(async ids => await HandleRemoteException(() => ids.Select(id => LinkClient.RemoveConnectionForAdapterAsync(linkId, id, partitionId)).WhenAllComplete()))
                : async ids => await HandleRemoteException(() => ids.Select(id => LinkClient.RemoveConnectionForLockerAsync(linkId, id, partitionId)).WhenAllComplete());

                // A null id list becomes empty, so no remote calls run, and the message then says
                // nothing was selected. An empty but non-null list still makes no calls yet gets
                // the deleted text.
                await action(entityIds ?? Enumerable.Empty<Guid>());
                TempData["message"] = entityIds != null ? LinkResources.EntitiesDeleteJoinedText : LinkResources.DeleteJoinsEntityNotSelectedText;
            }
            catch (Exception ex)
            {
                TempData["message"] = ex.Message;
            }
        }
        #endregion


        #region Locker CRUD  
        /// <summary>
        /// Deletes the locker.
        /// </summary>
        /// <param name="id">The locker identifier.</param>
        /// <returns>
        /// The locker information view.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> Delete(Guid id)
        {
            // Deletes the locker remotely, then redirects to the locker list instead of rendering
            // a view.
            await HandleRemoteException(() => LockerClient.DeleteLockerAsync(id));
            return RedirectToAction("LockersIndex");
        }

        /// <summary>
        /// Baselines the specified locker identifier.
        /// </summary>
        /// <param name="id">The locker identifier.</param>
        /// <returns>The locker details view.</returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> Baseline(Guid id)
        {
            // Starts a baseline synchronization for every link of the locker, then returns to its
            // details page.
            await InnerLockerBaseline(id);
            return RedirectToAction("LockerDetails", new { id });
        }

        #endregion

        #region Locker Details

        /// <summary>
        /// The locker details view.
        /// </summary>
        /// <param name="id">The locker identifier.</param>
        /// <returns>
        /// Index View.
        /// </returns>
        [HttpGet, ElmerioSiteNode("LockerDetails", typeof(LockerSiteMapResources), "LockersIndex", Area = "Extensibility", DynamicTitle = "LockerDetailsDynamic"), DynamicValueMapping("LockerId", "id", DynamicValueMappingType.RouteData)]
        [ValidateInput(false)]
        public async Task<ActionResult> LockerDetails(Guid id)
        {
            DisableCacheability();
            try
            {
                // The details page is assembled from remote reads in sequence: configuration,
                // schema rows with validator display names, the first comment line, the locker's
                // links and its statistics. The Key of the converted configuration drives the
                // schema lookup, so the configuration is read first.
                var lockerInformation = await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(id), new Plus.LockerRemotingInformation());

                var lockerViewInformation = lockerInformation.ToView();

                var schemaViewInformation = await SchemaConfigurationsToView(lockerViewInformation.Key, GetLockerSchemaConfigurationsDictionary(lockerViewInformation.Key));

                // Only the first stored comment line is shown; an empty collection gives null
                // through FirstOrDefault.
                lockerViewInformation.Comment = await HandleRemoteException(() => LockerClient.GetLockerCommentAsync(id), new ObservableCollection<string>()).ContinueWith(task => task.Result.FirstOrDefault());

                // Tags the schema view model with the details-page variant; SchemaProvider and
                // LockerSchema put other values in the same property for the shared Schema
                // partial.
                schemaViewInformation.SchemaType = SchemaViewInformationType.LockerDetailsView;

                var links = await HandleRemoteException(() => LinkClient.GetLinksForLockerAsync(id), new ObservableCollection<Plus.LinkRemotingInformation>())
                            .ContinueWith(task => task.Result.Select(remotingInfo => remotingInfo.ToView()));

                // The default handed over for statistics is zero entities with empty update
                // information.
                var lockerStatistics = await HandleRemoteException(() => LockerStatisticsClient.GetLockerStatisticsAsync(id), new Plus.LockerStatistics(id, 0, new Plus.LockerUpdateInformation()));

                var information = new LockerDetailViewInformation
                {
                    LockerDetails = lockerViewInformation,
                    SchemaDetails = schemaViewInformation,
                    Links = links,
                    LockerStatistics = lockerStatistics,
                };

                return View(information);
            }
            catch (Exception exception)
            {
                // Any failure while building the page, for example a schema row whose validator
                // name has no description in SchemaConfigurationsToView, sends the user back to
                // the list with the exception message.
                TempData["message"] = exception.Message;
                return RedirectToAction("LockersIndex");
            }
        }



        /// <summary>
        /// Renders the lockers common functions.
        /// </summary>
        /// <param name="isScripted">if set to <c>true</c> [is scripted].</param>
        /// <param name="groupId">The selected group id.</param>
        /// <returns>
        /// The lockers common functions action consume.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public ActionResult LockersFunctions(bool isScripted, Guid? groupId)
        {
            DisableCacheability();

            // Partial view model for the list toolbar; isScripted and the optional group id pass
            // straight through with no remote call.
            var information = new LockersFunctionsViewInformation
            {
                IsScripted = isScripted,
                SelectedGroup = groupId
            };
            return PartialView(information);
        }

        /// <summary>
        /// Renders the locker detail common functions.
        /// </summary>
        /// <param name="isScripted">if set to <c>true</c> [is scripted].</param>
        /// <param name="lockerId">The locker id.</param>
        /// <returns>
        /// The locker detail common functions action consume.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public ActionResult LockerDetailsFunctions(bool isScripted, Guid lockerId)
        {
            DisableCacheability();

            var information = new LockerDetailsFunctionsViewInformation
            {
                IsScripted = isScripted,
                LockerId = lockerId
            };
            return PartialView(information);
        }

        /// <summary>
        /// Adds the locker.
        /// </summary>
        /// <returns>
        /// The add locker view.
        /// </returns>
        [HttpGet, ElmerioSiteNode("AddLocker", typeof(LockerSiteMapResources), "LockersIndex", Area = "Extensibility")]
        public ActionResult AddLocker()
        {
            DisableCacheability();
            // A new locker gets its key generated here, before it exists remotely; the form posts
            // the key back and ConfigureLockerAddLocker creates the locker under it. The same
            // ConfigureLocker view serves editing, told apart by EditMode.
            var information = new LockerViewInformation
            {
                Key = Guid.NewGuid(),
                EditMode = false,
                DisplayName = string.Empty
            };
            return View("ConfigureLocker", information);
        }

        /// <summary>
        /// Edits the locker.
        /// </summary>
        /// <param name="id">The locker identifier.</param>
        /// <returns>The edit locker view.</returns>
        [HttpGet, ElmerioSiteNode("EditLocker", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "id", DynamicValueMappingType.RouteData)]
        public async Task<ActionResult> EditLocker(Guid id)
        {
            DisableCacheability();
            // Edit loads the current configuration and first comment line into the shared form,
            // with EditMode true to distinguish it from the add form.
            var viewInformation = await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(id), new Plus.LockerRemotingInformation()).ContinueWith(task => task.Result.ToView());

            viewInformation.EditMode = true;
            viewInformation.Comment = await HandleRemoteException(() => LockerClient.GetLockerCommentAsync(id), new ObservableCollection<string>())
                            .ContinueWith(task => task.Result.FirstOrDefault());
            return View("ConfigureLocker", viewInformation);
        }

        /// <summary>
        /// Configures the locker view for adding a locker.
        /// </summary>
        /// <param name="inputLockerViewInformation">The input locker detail view information.</param>  
        [HttpPost, ElmerioSiteNode("ConfigureLockerAddLocker", typeof(LockerSiteMapResources), "LockersIndex", Area = "Extensibility")]
        public async Task<ActionResult> ConfigureLockerAddLocker(LockerViewInformation inputLockerViewInformation)
        {
            // Invalid input re-renders the form with what was posted instead of calling the
            // service.
            if (!ModelState.IsValid)
            {
                return View("ConfigureLocker", inputLockerViewInformation);
            }
            // Creates the locker with an empty schema configuration and an empty locker-group
            // list; schema rows are added later through the schema actions. The comment is then
            // stored under the same key as a one-line array, an empty string when none was
            // entered.
            await HandleRemoteException(() => LockerClient.AddLockerAsync(new Plus.LockerRemotingInformation(inputLockerViewInformation.Key, inputLockerViewInformation.DisplayName, inputLockerViewInformation.ClassName, new IdentityBroker.RemotingEntitySchemaConfiguration(IdentityBroker.EntitySchemaConfiguration.Empty()), new List<Guid>())));
            await HandleRemoteException(() => LockerClient.SetLockerCommentAsync(inputLockerViewInformation.Key, new[] { inputLockerViewInformation.Comment ?? string.Empty }));
            return RedirectToAction("LockerDetails", new { id = inputLockerViewInformation.Key });

        }

        /// <summary>
        /// Configures the locker edit locker.
        /// </summary>
        /// <param name="inputLockerViewInformation">The input locker detail view information.</param>
        /// <returns>
        /// The locker view.
        /// </returns>
        [HttpPost, ElmerioSiteNode("ConfigureLockerEditLocker", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "Key", DynamicValueMappingType.Form)]
        public async Task<ActionResult> ConfigureLockerEditLocker(LockerViewInformation inputLockerViewInformation)
        {
            if (!ModelState.IsValid)
            {
                return View("ConfigureLocker", inputLockerViewInformation);
            }

            // The form carries only name, class name and comment, so the existing schema
            // configuration and locker groups are read back and sent unchanged alongside the new
            // name and class name.
            var existingInformation = await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(inputLockerViewInformation.Key), new Plus.LockerRemotingInformation());
            await HandleRemoteException(() => LockerClient.UpdateLockerAsync(new Plus.LockerRemotingInformation(inputLockerViewInformation.Key, inputLockerViewInformation.DisplayName, inputLockerViewInformation.ClassName, existingInformation.SchemaConfiguration, existingInformation.LockerGroups)));
            await HandleRemoteException(() => LockerClient.SetLockerCommentAsync(inputLockerViewInformation.Key, new[] { inputLockerViewInformation.Comment ?? string.Empty }));
            return RedirectToAction("LockerDetails", new { id = inputLockerViewInformation.Key });
        } 
        #endregion


        #region Functions

        /// <summary>
        ///  Retrieves an instance of <see cref="ActionResult"/>.
        /// </summary>
        /// <returns>
        ///  Locker list.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> Lockers()
        {
            DisableCacheability();
            // Same locker list as LockersIndex, rendered as a partial view.
            var model = new LockersViewInformation { Lockers = await GetAllLockerViewInformations() };
            return PartialView(model);
        }


        /// <summary>
        /// Clears all locker entities.
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        /// <returns>
        /// The locker detail view.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> ClearLockerEntities(Guid lockerId)
        {
            // Clears the locker remotely, then redirects to the details page of the same locker.
            await HandleRemoteException(() => LockerClient.ClearLockerAsync(lockerId));
            return RedirectToAction("LockerDetails", new { id = lockerId });
        }

        #endregion

        #region Locker Schema


        /// <summary>
        /// Lockers schema provider.
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        /// <returns>
        /// Partial view for adapter schema provider.
        /// </returns>
        [HttpGet, ElmerioSiteNode("LockerApplySchemaProvider", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId")]
        public async Task<ActionResult> LockerApplySchemaProvider(Guid lockerId)
        {
            DisableCacheability();
            // Loads the locker for its key and name and every adapter as a candidate schema
            // source; the chosen adapter's schema is fetched afterwards by SchemaProvider.
            var locker = await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(lockerId), new Plus.LockerRemotingInformation());

            var adapters = (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new ObservableCollection<AdapterRemotingConfigurationInformation>())).ToArray();

            return PartialView(new LockerApplySchemaProviderViewInformation
            {
                AvailableAdapters = adapters,
                LockerId = locker.Key,
                LockerName = locker.DisplayName
            });
        }

        /// <summary>
        /// Lockers schema provider.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <returns>
        /// Adapters schema provider chosen schema view.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> SchemaProvider(Guid adapterId)
        {
            DisableCacheability();
            // Renders an adapter's schema rows through the shared Schema partial, tagged as the
            // schema-provider variant.
            var viewInformation = await SchemaConfigurationsToView(adapterId, GetAdapterSchemaConfigurationsDictionary(adapterId));

            viewInformation.SchemaType = SchemaViewInformationType.SchemaProvider;
            return PartialView("Schema", viewInformation);
        }

        /// <summary>
        /// Performs the action of applying a schema provider to locker.
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="fieldIds">The field ids.</param>
        /// <returns>
        /// The locker details view.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> LockerApplySchemaProviderResult(Guid lockerId, Guid adapterId, IEnumerable<Guid> fieldIds)
        {
            DisableCacheability();
            // Copies the chosen field definitions from the adapter's schema into the locker. Each
            // selected id indexes the adapter's Configurations, the copy gets a fresh Id so the
            // locker row does not reuse the adapter row's id, and all adds start together. The Id
            // is changed on the fetched configuration object itself. A null fieldIds adds nothing.
            var adapterSchemaConfiguration = await HandleRemoteException(() => AdapterClient.GetAdapterSchemaConfigurationAsync(adapterId), new IdentityBroker.RemotingEntitySchemaConfiguration());
            await HandleRemoteException(() =>
                                        (fieldIds ?? Enumerable.Empty<Guid>()).Select(async id =>
                                       {
                                           var rowConfiguration = adapterSchemaConfiguration.Configurations[id];
                                           rowConfiguration.Id = Guid.NewGuid();
                                           await LockerClient.AddLockerSchemaRowAsync(lockerId, rowConfiguration);
                                       }).WhenAllComplete());

            return RedirectToAction("LockerDetails", new { id = lockerId });
        }

        /// <summary>
        /// Filters the entity search action using a column.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="searchContainerId">The search container id.</param>
        /// <param name="extraInformation">Additional information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// Locker controller search entities of deleted search container.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode, DynamicValueMapping("LockerId", "partitionId")]
        public ActionResult SubmitRemoveEntityColumnSearch(Guid partitionId, Guid searchContainerId, string extraInformation, string parentViewName, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            // Drops one search container from the session, then redirects: to the standalone
            // search page when there is no parent view, otherwise to the parent view with the link
            // id derived from extraInformation by ExtraInformationToLinkId, plus fromAdapter only
            // when it was given.
            _SearchContainersConsumer.Remove(partitionId, searchContainerId);
            var linkId = extraInformation.ExtraInformationToLinkId();
            if (string.IsNullOrEmpty(parentViewName))
                return RedirectToAction("SearchEntities", new { partitionId = partitionId });
            return fromAdapter.HasValue ? RedirectToAction(parentViewName, parentViewController, new { linkId, fromAdapter }) : RedirectToAction(parentViewName, parentViewController, new { linkId });
        }

        /// <summary>
        /// Updates the entity column search.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="searchId">The search id.</param>
        /// <param name="searchTerms">The search terms.</param>
        /// <param name="extraInformation">Additional information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// Locker create or edit column search view.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode, DynamicValueMapping("LockerId", "partitionId")]
        public async Task<ActionResult> UpdateEntityColumnSearch(Guid partitionId, Guid searchId, string searchTerms, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            DisableCacheability();
            // Reloads a stored search for editing. When the partition has no containers the plain
            // search page is shown; a null container under searchId renders
            // UnsupportedEntityColumnSearch.
            var currentSearchContainers = _SearchContainersConsumer.Get(partitionId);
            if (currentSearchContainers == null)
                return await SearchEntities(partitionId, null, null, null, null, null);

            var searchContext = currentSearchContainers[searchId];
            if (searchContext == null)
            {
                return View("UnsupportedEntityColumnSearch");
            }

            ValueType noneSchemaColumnType;
            // The column's value type comes from the non-schema columns first, then from the
            // schema contract. Here the contract context is searchTerms, so a value that is not a
            // registered context name resolves to the first, default contract.
            var fieldDefinitionType = _NoneSchemaColumns.TryGetValue(searchContext.Identifier, out noneSchemaColumnType)
                ? noneSchemaColumnType
                : (await GetPartitionSchemaContractRetrieval(searchTerms)(partitionId))[searchContext.Identifier];

            // A container that passed the null check is reopened in edit mode with the
            // ILockerEntity search utility for its value type; otherwise the plain search page is
            // returned.
            return !currentSearchContainers.ContainsKey(searchId)
                ? await SearchEntities(partitionId, null, null, null, null, null)
                : ReadCreateOrEditColumnSearch(partitionId, searchContext.Identifier, fieldDefinitionType, searchContext, searchId, true, _InterfaceEntityValueTypeSearchUtilities.Value[fieldDefinitionType], extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        /// The locker schema view
        /// </summary>
        /// <param name="lockerId">The locker id</param>
        /// <returns>The locker schema view</returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> LockerSchema(Guid lockerId)
        {
            DisableCacheability();
            // Same schema rendering as the details page, tagged as the standalone schema variant.
            var viewInformation = await SchemaConfigurationsToView(lockerId, GetLockerSchemaConfigurationsDictionary(lockerId));
            viewInformation.SchemaType = SchemaViewInformationType.LockerDetailsViewSchema;
            return PartialView("Schema", viewInformation);
        }

        /// <summary>
        ///   Retrieves an instance of <see cref="PartialViewResult"/>.
        /// </summary> 
        /// <returns>
        ///   Partial view result of adapter schema.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public ActionResult Schema(SchemaViewInformation schemaViewInformation)
        {
            DisableCacheability();
            // Renders whatever schema model is bound from the request, with no remote call.
            return PartialView(schemaViewInformation);
        }

        /// <summary>
        /// Locker schema add field
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        [HttpGet, ElmerioSiteNode("LockerSchemaAddField", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId")]
        public async Task<ActionResult> LockerSchemaAddField(Guid lockerId)
        {
            DisableCacheability();
            // The add-field form lists every field definition factory the connector service
            // offers; FieldId null and IsEditMode false mark it as an add.
            var fieldDefinitions = (await HandleRemoteException(() => ConnectorClient.AvailableConnectorFieldDefinitionsAsync(), new ObservableCollection<IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>())).ToArray();

            return View("LockerSchemaCreateOrEditField", new LockerSchemaCreateOrEditFieldViewInformation { IsEditMode = false, LockerId = lockerId, FieldId = null, AvailableValidatorFactoryName = fieldDefinitions });
        }

        /// <summary>
        /// Locker schema edit field
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        /// <param name="fieldId">The field id.</param>
        [HttpGet, ElmerioSiteNode("LockerSchemaEditField", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId"), DynamicValueMapping("FieldId", "fieldId")]
        public async Task<ActionResult> LockerSchemaEditField(Guid lockerId, Guid fieldId)
        {
            DisableCacheability();

            var schema = await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(lockerId), new Plus.LockerRemotingInformation());

            // The field is looked up by id in the locker's schema converted from its remoting
            // form; a null configuration leaves field null through the null-conditional chain, and
            // the form then opens with empty name and validator.
            var field = schema?.SchemaConfiguration?.FromRemoting()[fieldId];

            var fieldDefinitions = (await HandleRemoteException(() => ConnectorClient.AvailableConnectorFieldDefinitionsAsync(), new ObservableCollection<IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>())).ToArray();

            var information = new LockerSchemaCreateOrEditFieldViewInformation
            {
                IsEditMode = true,
                LockerId = lockerId,
                FieldId = fieldId,
                AvailableValidatorFactoryName = fieldDefinitions,
                FieldName = field?.FieldName?.ValueName,
                ValidatorFactoryName = field?.ValidatorFactoryName
            };

            return View("LockerSchemaCreateOrEditField", information);
        }

        /// <summary>
        /// Locker schema update field result
        /// </summary>
        /// <param name="schemaViewInformation">The schemaView information.</param> 
        [HttpPost, ElmerioSiteNode("LockerSchemaUpdateFieldResult", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId", DynamicValueMappingType.Form)]
        public async Task<ActionResult> LockerSchemaUpdateFieldResult(LockerSchemaCreateOrEditFieldViewInformation schemaViewInformation)
        {
            // On invalid input the validator list is reloaded before re-rendering, since the form
            // model needs it to show its choices.
            if (!ModelState.IsValid)
            {
                schemaViewInformation.AvailableValidatorFactoryName = (await HandleRemoteException(() => ConnectorClient.AvailableConnectorFieldDefinitionsAsync(), new ObservableCollection<IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>())).ToArray();
                return View("LockerSchemaCreateOrEditField", schemaViewInformation);
            }

            // Edit updates the existing row by FieldId, and an edit with no FieldId sends nothing;
            // add creates a row without setting Id. Either way Key, ReadOnly and Required are
            // written as false, so every row written from this form carries false for those flags.
            if (schemaViewInformation.IsEditMode)
            {
                // update the field
                if (schemaViewInformation.FieldId != null)
                    await HandleRemoteException(() =>
                                                LockerClient.UpdateLockerSchemaRowAsync(schemaViewInformation.LockerId,
                                                    new IdentityBroker.EntitySchemaFieldDefinitionConfiguration
                                                    {
                                                        Id = schemaViewInformation.FieldId.Value,
                                                        FieldName = schemaViewInformation.FieldName,
                                                        ValidatorFactoryName = schemaViewInformation.ValidatorFactoryName,
                                                        Key = false,
                                                        ReadOnly = false,
                                                        Required = false
                                                    }));
            }
            else
            {
                await
                HandleRemoteException(() => LockerClient.AddLockerSchemaRowAsync(schemaViewInformation.LockerId,
                                                   new IdentityBroker.EntitySchemaFieldDefinitionConfiguration
                                                   {
                                                       FieldName = schemaViewInformation.FieldName,
                                                       ValidatorFactoryName = schemaViewInformation.ValidatorFactoryName,
                                                       Key = false,
                                                       ReadOnly = false,
                                                       Required = false
                                                   }));
            }
            return RedirectToAction("LockerDetails", new { id = schemaViewInformation.LockerId });
        }

        /// <summary>
        /// Delete locker schema rows
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        /// <param name="rowIds">The row ids.</param>
        [HttpPost, ElmerioSiteNode("DeleteLockerSchemaRows", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId", DynamicValueMappingType.Form)]
        public async Task<ActionResult> DeleteLockerSchemaRows(Guid lockerId, IEnumerable<Guid> rowIds)
        {
            // Deletes all posted rows in one remote call, then returns to the locker's details
            // page.
            await HandleRemoteException(() => LockerClient.DeleteLockerSchemaRowsAsync(lockerId, rowIds));
            return RedirectToAction("LockerDetails", new { id = lockerId });
        }

        /// <summary>
        /// Deletes the locker schema row
        /// </summary>
        /// <param name="lockerId">The locker id.</param>
        /// <param name="rowId">The row id.</param>
        [HttpPost, ElmerioSiteNode("DeleteLockerSchemaRow", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId", DynamicValueMappingType.Form)]
        public async Task<ActionResult> DeleteLockerSchemaRow(Guid lockerId, Guid rowId)
        {
            // Deletes a single schema row by id; the redirect is the same as for the multi-row
            // delete.
            await HandleRemoteException(() => LockerClient.DeleteLockerSchemaRowAsync(lockerId, rowId));
            
            return RedirectToAction("LockerDetails", new { id = lockerId });
        }

        #endregion

        #region Locker Priority

        /// <summary>
        /// Shows the locker priority.
        /// </summary>
        /// <param name="lockerId">The locker id</param>
        /// <returns>
        /// A partial view of the Priority View Information.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> LockerPriority(Guid lockerId)
        {
            // Builds the priority overview: for each field, the partitions that set it and those
            // that unset it. Partition ids are named through the adapter list, and ids with no
            // adapter show the missing-partition text.
            var priority = await HandleRemoteException(() => LinkClient.GetPartitionPriorityAsync(lockerId), new Plus.PriorityRemotingInformation());

            var adapters = (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new ObservableCollection<AdapterRemotingConfigurationInformation>()))
                    .Select(item => new KeyValuePair<Guid, string>(item.AdapterId, item.AdapterName))
                    .ToArray();

            // Indexes adapters by id; ToDictionary throws if two adapters share an id.
            IDictionary<Guid, KeyValuePair<Guid, string>> partitions = adapters.ToDictionary(item => item.Key);

            PriorityViewInformation viewInformation = new PriorityViewInformation
            {
                IsLocker = true,
                PartitionId = lockerId,
                Fields = priority.FieldPriorities.Select(field => field.Field),
                Priorities = GetPriorities(priority, partitions, f => f.Priorities),
                UnsetPriorities = GetPriorities(priority, partitions, f => f.UnsetPriorities)
            };

            return PartialView(viewInformation);
        }

        /// <summary>
        /// Maps each field to its partition ids, picked by getGuids, each paired with an
        /// id-and-name entry from partitions. For example an id absent from partitions becomes that
        /// id with MissingPartitionText. The inner Select is lazy, so the lookups run when the view
        /// enumerates them; a field listed twice makes ToDictionary throw.
        /// </summary>
        private Dictionary<AdapterEntityValueCollectionKey, IEnumerable<KeyValuePair<Guid, string>>> GetPriorities(Plus.PriorityRemotingInformation priority, IDictionary<Guid, KeyValuePair<Guid, string>> partitions, Func<Plus.IPriorityFieldInformation, IEnumerable<Guid>> getGuids)
        {
            return priority.FieldPriorities.ToDictionary(field => field.Field, field => getGuids(field).Select(partitionId => partitions.ContainsKey(partitionId) ? partitions[partitionId] : new KeyValuePair<Guid, string>(partitionId, LockerResources.MissingPartitionText)));
        }

        #endregion

        #region Locker Schema Integration

        #region Read View Operations
        /// <summary>
        /// Searches the entities action for a locker.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="groupColumn">The group column.</param>
        /// <param name="ascending">if set to <c>true</c> [ascending].</param>
        /// <param name="searchContext">The search context.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// The locker controller search entities view.
        /// </returns>
        [HttpGet, ElmerioSiteNode("LockerSearchEntities", typeof(LockerSiteMapResources), "LockerDetails"), DynamicValueMapping("LockerId", "partitionId")]
        public Task<ActionResult> SearchEntities(Guid partitionId, int? pageSize, int? pageNumber, string groupColumn, bool? ascending, string searchContext, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            // The page action and the partial action below both go through
            // InnerSearchEntitiesView; whether a full or partial view comes back depends on
            // parentViewName, not on which action was called.
            return InnerSearchEntitiesView(partitionId, pageSize, pageNumber, groupColumn, ascending, searchContext, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        /// Searches the entities partial view.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="groupColumn">The group column.</param>
        /// <param name="ascending">if set to <c>true</c> [ascending].</param>
        /// <param name="searchContext">The search context.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// The locker controller search entities view.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public Task<ActionResult> SearchEntitiesPartialView(Guid partitionId, int? pageSize, int? pageNumber, string groupColumn, bool? ascending, string searchContext, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            return InnerSearchEntitiesView(partitionId, pageSize, pageNumber, groupColumn, ascending, searchContext, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        /// Data table controller action to update a locker entity data table.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="searchContext">The search context.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <returns>
        /// A data table message with the transaction status (String).
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<string> LockerEntityData(Guid partitionId, string searchContext, string extraInformation = null, string parentViewName = null)
        {
            DisableCacheability();
            // DataTables ajax endpoint: paging and sorting come from the request's DataTables
            // parameters, filters from the session, and the entity source from searchContext
            // through GetEntityRetrieval.
            var retrievalInformation = await DataTablesRetrievalInformation(partitionId, searchContext, extraInformation, parentViewName);
            // ExtraInformation and ParentViewName are set to non-null strings before the entity
            // retrieval runs, so the retrieval delegates receive empty strings instead of null.
            retrievalInformation.ExtraInformation = extraInformation ?? string.Empty;
            retrievalInformation.ParentViewName = parentViewName ?? string.Empty;
            var entities = GetEntityRetrieval(searchContext)(retrievalInformation);

            var totalEntityCount = retrievalInformation.TotalCount;

            // The same total count is passed for both count arguments of the serializer, together
            // with the request's DataTables echo value and the schema types used to format each
            // entity.
            return LockerEntitySerializer.Serialize(entities, retrievalInformation.SchemaTypes, HttpContext.GetDataTablesEcho(), totalEntityCount, totalEntityCount);
        }

        /// <summary>
        /// Renders the current search terms.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// The locker entity search terms.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public virtual ActionResult RenderCurrentSearchTerms(Guid partitionId, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            DisableCacheability();
            // Builds the search-terms partial from the partition's session containers; parent view
            // name, link id and extra information are set only when present, so the model keeps
            // its own defaults otherwise. Guid.Empty counts as no link id.
            var searchContexts = _SearchContainersConsumer.Get(partitionId);
            var linkId = extraInformation.ExtraInformationToLinkId();
            var informationModel = new LockerEntitySearchTermsViewInformation
            {
                SearchContexts = searchContexts,
                PartitionId = partitionId,
                ParentViewController = parentViewController,
                FromAdapter = fromAdapter
            };
            if (!string.IsNullOrEmpty(parentViewName)) informationModel.ParentViewName = parentViewName;
            if (linkId != Guid.Empty) informationModel.LinkId = linkId;
            if (!string.IsNullOrEmpty(extraInformation)) informationModel.ExtraInformation = extraInformation;
            return PartialView(informationModel);
        }

        /// <summary>
        /// Views the locker.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="entityId">The entity id.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="exploreDepth">The explore depth.</param>
        /// <param name="parentPartitionId">The parent partition id.</param>
        /// <param name="context">The context.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <returns>the locker entity view</returns>
        /// <exception cref="ArgumentOutOfRangeException">No matching entity was found in the locker.</exception>
        /// <exception cref="System.ArgumentException">The scope is not supported.</exception>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> ViewEntity(Guid partitionId, Guid entityId, string scope, int exploreDepth, Guid parentPartitionId, string context, string extraInformation = null, string parentViewName = null)
        {
            DisableCacheability();
            LockerEntityViewInformation information;
            // Dispatches on scope: locker entities are read from the locker with its schema,
            // adapter and connector entities from that partition with that side's schema. An
            // unknown scope throws ArgumentException with the scope in the message.
            switch (scope)
            {
                case LockerViewEntityScopeName:
                    information = await LockerViewEntityScopeInformation(partitionId, entityId,
                        context, extraInformation,
                        parentViewName);
                    break;
                case AdapterViewEntityScopeName:
                    information = await GetAdapterViewEntityInformation(entityId, partitionId);
                    break;
                case ConnectorViewEntityScopeName:
                    information = await GetConnectorViewEntityInformation(entityId, partitionId);
                    break;
                default:
                    throw new ArgumentException(string.Format(LockerResources.ScopeNotSupported, scope));
            }
            // Depth and parent partition are copied onto the result for every scope.
            information.ExploreDepth = exploreDepth;
            information.ParentPartitionId = parentPartitionId;
            return PartialView(information);
        }

        /// <summary>
        /// Gets the entity origin.
        /// </summary>
        /// <param name="entityId">The entity id.</param>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="field">The field.</param>
        /// <param name="exploreDepth">The explore depth.</param>
        /// <param name="parentPartitionId">The parent partition id.</param>
        /// <returns>The entity origin view</returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> EntityOrigin(Guid entityId, Guid partitionId, string field, int exploreDepth, Guid parentPartitionId)
        {
            DisableCacheability();
            // Requests the origin record for the single named field of the entity; the default
            // handed over is an empty origin record.
            var originRecord = await HandleRemoteException(() => ChangeTrackingClient.GetOriginRecordsAsync(entityId, partitionId, new[] { field }), new IdentityBroker.EntityValueOriginRemotingRecord());
            return PartialView(new LockerEntityOriginViewInformation { Record = originRecord, ExploreDepth = exploreDepth, ParentPartitionId = parentPartitionId });
        }

        /// <summary>
        /// Renders binary view.
        /// </summary>
        /// <param name="binaryValue">The binary value.</param>
        /// <returns>The binary view</returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public ActionResult BinaryView(string binaryValue)
        {
            DisableCacheability();
            // Renders the passed string as the model of the BinaryView partial; no conversion
            // happens here.
            return PartialView("BinaryView", binaryValue);
        }

        /// <summary>
        /// Long text view.
        /// </summary>
        /// <param name="textValue">The text value.</param>
        /// <returns>
        /// The long text view
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public ActionResult LongTextView(string textValue)
        {
            DisableCacheability();
            return PartialView("LongTextView", textValue);
        }
        #endregion

        #region Column Search Operations
        /// <summary>
        /// Creates a new entity column search
        /// </summary>
        /// <param name="searchContext">The search context.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="viewInformation">The view information.</param> 
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> EntityColumnSearch(string searchContext, string extraInformation, string parentViewName, EntityColumnSearchViewInformation viewInformation)
        {
            // Stores the posted search in the session, then redirects like
            // SubmitRemoveEntityColumnSearch: to the search page when the posted model has no
            // parent view, otherwise to the parent with the link id from ExtraInformation, plus
            // fromAdapter only when set.
            await WriteCreateOrEditColumnSearch(viewInformation, searchContext, extraInformation,
                parentViewName, _LockerEntityValueTypeSearchUtilities.Value);
            if (string.IsNullOrEmpty(viewInformation.ParentViewName)) return RedirectToAction("SearchEntities", new { partitionId = viewInformation.PartitionId });

            var parentViewController = viewInformation.ParentViewController;
            var linkId = viewInformation.ExtraInformation.ExtraInformationToLinkId();
            if (viewInformation.FromAdapter.HasValue)
                return RedirectToAction(viewInformation.ParentViewName, parentViewController,
                    new { linkId, viewInformation.FromAdapter });
            return RedirectToAction(viewInformation.ParentViewName, parentViewController,
            new { linkId });
        }

        /// <summary>
        /// Toggles the search column.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// The locker controller search entities view on controlling the columns of the search.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public ActionResult ToggleEntitySearchColumn(Guid partitionId, string columnName, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            // Flips the column's visibility in session, then redirects by the same parent-view
            // rules as the other search actions.
            _SearchColumnVisibilityConsumer.Toggle(partitionId, columnName);

            if (string.IsNullOrEmpty(parentViewName))
                return RedirectToAction("SearchEntities", new { partitionId = partitionId });
            var linkId = extraInformation.ExtraInformationToLinkId();
            if (!fromAdapter.HasValue)
                return RedirectToAction(parentViewName, parentViewController, new { linkId });
            return RedirectToAction(parentViewName, parentViewController, new { linkId, fromAdapter });
        }

        /// <summary>
        /// Adds an entity column search.
        /// </summary>
        /// <param name="partitionId">The partition id.</param>
        /// <param name="columnKey">The column key.</param>
        /// <param name="searchContext">The search context.</param>
        /// <param name="extraInformation">The extra information.</param>
        /// <param name="parentViewName">Name of the parent view.</param>
        /// <param name="parentViewController">The parent view controller.</param>
        /// <param name="fromAdapter">if set to <c>true</c> [if from adapter].</param>
        /// <returns>
        /// The create or edit entity column search view.
        /// </returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> AddEntityColumnSearch(Guid partitionId, string columnKey, string searchContext = null, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            DisableCacheability();
            // Column types for the new search come from the DataTables retrieval for this request,
            // with EntityId and DN resolved from the non-schema map first.
            var schema = (await DataTablesRetrievalInformation(partitionId, searchContext, extraInformation, parentViewName)).SchemaTypes;

            ValueType noneSchemaColumnType;
            var fieldDefinitionType = _NoneSchemaColumns.TryGetValue(columnKey, out noneSchemaColumnType)
                ? noneSchemaColumnType
                : schema[columnKey];

            var searchUtility = _InterfaceEntityValueTypeSearchUtilities.Value[fieldDefinitionType];
            const string valueOperator = "Value";
            // Opens with the Value attribute when the type supports it, else Is-Null. The choice
            // goes in the fourth constructor argument, the attribute slot, while the operator
            // stays null, so ReadCreateOrEditColumnSearch uses the attribute's first operator. For
            // example a type without Value opens as Is-Null with its first operator.
            var searchType = searchUtility.SupportedOperatorUtilities.ContainsKey(valueOperator) ? valueOperator : "Is-Null";
            return ReadCreateOrEditColumnSearch(partitionId, columnKey, fieldDefinitionType, new IdentifierEntitySearchInformation(columnKey, null, null, searchType), null, false, searchUtility, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        #endregion

        /// <summary>
        ///      Edits the priority of a locker field
        /// </summary>
        /// <param name="lockerId">The locker id</param>
        /// <param name="fieldName">The field name</param>
        /// <returns>
        ///     A partial view of the Edit Priority
        /// </returns>
        [HttpGet, ElmerioSiteNode("LockerEditPriority", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId"), DynamicValueMapping("FieldName", "fieldName")]
        public async Task<ActionResult> LockerEditPriority(Guid lockerId, string fieldName)
        {
            DisableCacheability();
            // Loads the set and unset priority lists of one locker field, each as ordered
            // partition id and name pairs; names resolve through the adapter list.
            var viewInformation = new EditPriorityViewInformation
            {
                IsLocker = true,
                PartitionId = lockerId,
                FieldName = fieldName,
                FieldSetPriorities = await LockerFieldSetPriorities(lockerId, fieldName, p => p.Priorities),
                FieldUnsetPriorities = await LockerFieldSetPriorities(lockerId, fieldName, p => p.UnsetPriorities)
            };
            return View("EditPriority", viewInformation);
        }

        /// <summary>
        ///      Edits the priority of an adapter field
        /// </summary>
        /// <param name="adapterId">The adapter id</param>
        /// <param name="fieldName">The field name</param>
        /// <returns>
        ///     A partial view of the Edit Priority
        /// </returns>
        [HttpGet, ElmerioSiteNode("AdapterEditPriority", typeof(LockerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "adapterId"), DynamicValueMapping("FieldName", "fieldName")]
        public async Task<ActionResult> AdapterEditPriority(Guid adapterId, string fieldName)
        {
            DisableCacheability();
            // Same as the locker page for an adapter field, except names resolve against lockers
            // first and then adapters.
            var viewInformation = new EditPriorityViewInformation
            {
                IsLocker = false,
                PartitionId = adapterId,
                FieldName = fieldName,
                FieldSetPriorities = await AdapterFieldSetPriorities(adapterId, fieldName, p => p.Priorities),
                FieldUnsetPriorities = await AdapterFieldSetPriorities(adapterId, fieldName, p => p.UnsetPriorities)
            };
            return View("EditPriority", viewInformation);
        }

        /// <summary>
        ///      Edits the priority sequence of a locker field
        /// </summary>
        /// <param name="lockerId">The locker id</param>
        /// <param name="fieldName">The field name</param>
        /// <returns>
        ///     A partial view of the Edit Priority Sequence
        /// </returns>
        [HttpGet, ElmerioSiteNode("LockerEditPrioritySequence", typeof(LockerSiteMapResources), "LockerEditPriority", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId"), DynamicValueMapping("FieldName", "fieldName")]
        public async Task<ActionResult> LockerEditPrioritySequence(Guid lockerId, string fieldName)
        {
            DisableCacheability();
            // The sequence editor shows only the set priorities, in their current order.
            var viewInformation = new EditPrioritySequenceViewInformation
            {
                IsLocker = true,
                PartitionId = lockerId,
                FieldName = fieldName,
                FieldSetPriorities = await LockerFieldSetPriorities(lockerId, fieldName, p => p.Priorities)
            };
            return View("EditPrioritySequence", viewInformation);
        }

        /// <summary>
        ///      Edits the priority sequence of an adapter field
        /// </summary>
        /// <param name="adapterId">The adapter id</param>
        /// <param name="fieldName">The field name</param>
        /// <returns>
        ///     A partial view of the Edit Priority Sequence
        /// </returns>
        [HttpGet, ElmerioSiteNode("AdapterEditPrioritySequence", typeof(LockerSiteMapResources), "AdapterEditPriority"), DynamicValueMapping("AdapterId", "adapterId"), DynamicValueMapping("FieldName", "fieldName")]
        public async Task<ActionResult> AdapterEditPrioritySequence(Guid adapterId, string fieldName)
        {
            DisableCacheability();
            var viewInformation = new EditPrioritySequenceViewInformation
            {
                IsLocker = false,
                PartitionId = adapterId,
                FieldName = fieldName,
                FieldSetPriorities = await AdapterFieldSetPriorities(adapterId, fieldName, p => p.Priorities)
            };
            return View("EditPrioritySequence", viewInformation);
        }

        /// <summary>
        ///     Performs the add to set priority action
        /// </summary> 
        /// <param name="targetPartitionId">The target partition id.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="sourcePartitionId">The source partition id.</param>
        /// <param name="isLocker">if set to <c>true</c> [is locker].</param> 
        /// <returns>
        ///     A redirect action of View name (Locker or Adapter) with corresponding partition and column name.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> AddToSetPriority(Guid targetPartitionId, string fieldName, Guid sourcePartitionId, bool isLocker)
        {
            // Appends the source partition to the end of the field's current priority list and
            // writes the whole list back. When the read yields its default, an empty list, the
            // source becomes the only entry. Nothing checks whether the source is already listed,
            // so adding it twice gives a list holding it twice.
            var fieldpriority = await HandleRemoteException(() => LinkClient.GetPartitionFieldPriorityAsync(targetPartitionId, new[] { fieldName }), new Plus.PriorityFieldRemotingInformation(new Plus.PriorityFieldInformation(targetPartitionId, fieldName, Enumerable.Empty<Guid>()))).ContinueWith(result => result.Result.Priorities);

            var newPriorities = fieldpriority.Concat(new[] { sourcePartitionId });

            await HandleRemoteException(() => LinkClient.SetPartitionFieldPriorityAsync(targetPartitionId, fieldName, newPriorities));

            // Returns to whichever edit-priority page matches the partition kind, passing the id
            // under the parameter name that action takes.
            return (isLocker)
                ? RedirectToAction("LockerEditPriority", new { lockerId = targetPartitionId, fieldName = fieldName })
                : RedirectToAction("AdapterEditPriority", new { adapterId = targetPartitionId, fieldName = fieldName });
        }



        /// <summary>
        ///     Updates the priority sequence
        /// </summary> 
        /// <param name="editPrioritySequenceViewInformation">The edit priority sequence view information.</param> 
        /// <returns>
        ///     A redirect action of View name (Locker or Adapter) with corresponding partition and column name.
        /// </returns>
        [HttpPost, ElmerioNonSiteMapNode]
        public async Task<ActionResult> UpdatePrioritySequence(EditPrioritySequenceViewInformation editPrioritySequenceViewInformation)
        {

            // The new order arrives as one string of Guids joined by two colons; a string of three
            // Guids joined by :: becomes those three Guids in that order. The Select is lazy, so
            // parsing runs when the sequence is enumerated; a null string makes Split throw, and
            // an empty string yields one empty segment that new Guid rejects with FormatException.
            var sequenceStrReal = editPrioritySequenceViewInformation.SequenceStrReal;
            const string sequenceStrRealSeparator = "::";
            var sequenceStrRealSplitStrArr = sequenceStrReal.Split(new[] { sequenceStrRealSeparator },
                StringSplitOptions.None).Select(item => new Guid(item));

            // Writes the parsed order as the field's complete priority list, replacing the
            // previous order.
            await HandleRemoteException(() => LinkClient.SetPartitionFieldPriorityAsync(editPrioritySequenceViewInformation.PartitionId, editPrioritySequenceViewInformation.FieldName, sequenceStrRealSplitStrArr));

            return (editPrioritySequenceViewInformation.IsLocker)
                ? RedirectToAction("LockerEditPriority", new { lockerId = editPrioritySequenceViewInformation.PartitionId, fieldName = editPrioritySequenceViewInformation.FieldName })
                : RedirectToAction("AdapterEditPriority", new { adapterId = editPrioritySequenceViewInformation.PartitionId, fieldName = editPrioritySequenceViewInformation.FieldName });
        }

        #endregion

        #region Locker Settings
        /// <summary>
        /// Shows the locker statistics.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="isInline">if set to <c>true</c> [is inline].</param>
        /// <returns>A partial view of the Locker Settings</returns>
        [HttpGet, ElmerioSiteNode("LockerStatistics", typeof(LockerSiteMapResources), "LockerDetails", Area = "Extensibility"), DynamicValueMapping("LockerId", "lockerId", DynamicValueMappingType.RouteData)]
        public async Task<ActionResult> LockerStatistics(Guid id, bool isInline)
        {
            DisableCacheability();
            // Only the entity count reaches the view; the default handed over is zero entities.
            var lockerStatistics = await HandleRemoteException(() => LockerStatisticsClient.GetLockerStatisticsAsync(id), new Plus.LockerStatistics(id, 0, new Plus.LockerUpdateInformation()));
            var viewInformation = new LockerStatisticsViewInformation
            {
                LockerId = id,
                EntityCount = lockerStatistics.EntityCount,
                IsInline = isInline
            };
            return PartialView(viewInformation);
        }

        /// <summary>
        /// Shows the locker statistics last run for UI.
        /// </summary>
        /// <param name="lockerId">The locker id</param>
        /// <returns>A partial view of the Locker Settings</returns>
        [HttpGet, ElmerioNonSiteMapNode, DynamicValueMapping("LockerId", "lockerId", DynamicValueMappingType.RouteData)]
        public async Task<ActionResult> LockerStatisticsLastRun(Guid lockerId)
        {
            DisableCacheability();
            // The last-run partial receives the whole statistics object, including its update
            // information.
            var lockerStatistics = await HandleRemoteException(() => LockerStatisticsClient.GetLockerStatisticsAsync(lockerId), new Plus.LockerStatistics(lockerId, 0, new Plus.LockerUpdateInformation()));
            var viewInformation = new LockerStatisticsLastRunViewInformation
            {
                LockerId = lockerId,
                LockerStatistics = lockerStatistics
            };
            return PartialView(viewInformation);
        }
        #endregion

        /// <summary>
        /// Lockers the image.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The Locker Image as a File Stream</returns>
        [HttpGet, ElmerioNonSiteMapNode]
        public async Task<ActionResult> LockerImage(Guid id)
        {
            // Streams the locker image as PNG. Unlike most actions this call is not wrapped in
            // HandleRemoteException, so a remote failure propagates out of the action.
            var image = await LockerClient.GetLockerImageAsync(id);

            return new FileStreamResult(image.Stream, "image/png");
        }
        /// <summary>
        /// Looks up one locker entity by id. The search filters EntityId == id with Take 1;
        /// SingleOrDefault gives null when nothing matches, which throws
        /// ArgumentOutOfRangeException with the id in the message. The DataTables retrieval for the
        /// request supplies the schema and its types for display.
        /// </summary>
        private async Task<LockerEntityViewInformation> LockerViewEntityScopeInformation(Guid partitionId, Guid entityId, string context, string extraInformation, string parentViewName)
        {
            var retrievalInformation = await DataTablesRetrievalInformation(partitionId, context, extraInformation, parentViewName);
            var searchResults = await LockerEntityClient.SearchEntitiesAsync(partitionId,
                new IdentityBroker.SearchInformation
                {
                    FilterInformation = new[] { new IdentityBroker.FilterInformation { Field = "EntityId", Operator = "==", Value = entityId.ToString() } },
                    OrderingInformation = null,
                    Skip = 0,
                    Take = 1
                });

            var matchingEntity = searchResults.Entities.SingleOrDefault();

            if (matchingEntity == null) throw new ArgumentOutOfRangeException(string.Format(LockerEntityViewResources.NoMatchingEntityMessage, entityId));
            return new LockerEntityViewInformation
            {
                PartitionId = partitionId,
                EntityId = entityId,
                EntityValues = LockerEntitySerializer.EntityDisplayValues(matchingEntity, retrievalInformation.SchemaTypes),
                Schema = retrievalInformation.Schema.FromRemoting(),
                SchemaTypes = retrievalInformation.SchemaTypes,
                EntityCreatedTime = matchingEntity.CreatedTime,
                EntityModifiedTime = matchingEntity.ModifiedTime,
                Entity = matchingEntity
            };
        }

        private async Task<ActionResult> InnerSearchEntitiesView(Guid partitionId, int? pageSize, int? pageNumber, string groupColumn, bool? ascending, string searchContext, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            DisableCacheability();

            // The locker is loaded only for its display name in the page title.
            var locker = await HandleRemoteException(() => LockerClient.GetLockerConfigurationAsync(partitionId), new Plus.LockerRemotingInformation());

            IdentityBroker.OrderingInformation orderingInformation = null;

            // Ordering is applied only when ascending is given; groupColumn then names the field,
            // and a null groupColumn leaves the field null.
            if (ascending.HasValue)
            {
                orderingInformation = new IdentityBroker.OrderingInformation()
                {
                    Ascending = ascending.Value,
                    Field = groupColumn
                };
            }

            // Skip is the page size times the page number, and take the page size. For example
            // pageSize 20 and pageNumber 3 skip 60 rows and take 20; if either is null the lifted
            // product is null, so skip becomes 0, and take becomes 20 when pageSize is null.
            var retrievalInformation = await CurrentRetrievalInformation
                (partitionId, (pageSize * pageNumber) ?? DefaultSkip, pageSize ?? DefaultTake, orderingInformation, searchContext, extraInformation, parentViewName);

            var totalEntityCount = retrievalInformation.TotalCount;

            // The view model carries the visible columns from session, the schema types, the
            // paging with the same defaults, the total count and a title built from the locker's
            // display name.
            var searchEntitiesViewInformation
                = new SearchEntitiesViewInformation(
                    _SearchColumnVisibilityConsumer.Get(partitionId),
                    retrievalInformation.SchemaTypes,
                    partitionId,
                    pageNumber ?? 0,
                    pageSize ?? DefaultTake,
                    totalEntityCount, searchContext,
                    string.Format(LockerResources.LockerEntitySearchTitleFormat, locker.DisplayName), null, null)
                {
                    ExtraInformation = !string.IsNullOrEmpty(extraInformation) ? extraInformation : string.Empty
                };

            // fromAdapter and parentViewController are copied onto both the view model and the
            // retrieval information, and only when supplied.
            if (fromAdapter.HasValue)
            {
                searchEntitiesViewInformation.FromAdapter = fromAdapter;
                retrievalInformation.FromAdapter = fromAdapter;
            }

            if (!string.IsNullOrEmpty(parentViewController))
            {
                searchEntitiesViewInformation.ParentViewController = parentViewController;
                retrievalInformation.ParentViewController = parentViewController;
            }

            // Without a parent view the search is its own page with no row selection. Embedded in
            // a parent it renders as a partial: the AddManualJoins parent gets single Select and
            // every other parent Checkbox, the same rule as
            // AddManualJoinsOrDeleteJoinDatatableSelectTypeRetrieval.
            if (string.IsNullOrEmpty(parentViewName))
            {
                searchEntitiesViewInformation.DatatableSelectType = DatatableSelectType.None;
                return View("SearchEntities", searchEntitiesViewInformation);
            }

            searchEntitiesViewInformation.ParentViewName = parentViewName;
            searchEntitiesViewInformation.DatatableSelectType = parentViewName == "AddManualJoins" ? DatatableSelectType.Select : DatatableSelectType.Checkbox;
            return PartialView("SearchEntities", searchEntitiesViewInformation);
        }

        private async Task InnerLockerBaseline(Guid lockerId)
        {
            // Reads the locker's links into an array, with an empty array as the default, then
            // starts a baseline synchronization for every link and awaits them together. A locker
            // with no links makes no synchronization calls.
            var links = await HandleRemoteException(async () => (await LinkClient.GetLinksForLockerAsync(lockerId)).ToArray(), new Plus.LinkRemotingInformation[0]);
            await HandleRemoteException(() => links.Select(link => LinkClient.LinkBaselineSynchronizeAsync(link.Key)).WhenAllComplete());
        }

        #region View Models

        /// <summary>
        /// Builds the column search form model for a new search or one loaded from the session.
        /// </summary>
        private ActionResult ReadCreateOrEditColumnSearch(Guid partitionId, string identifier, ValueType fieldDefinition,
            IIdentifierEntitySearchInformation searchContext, Guid? searchId, bool edit, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity>, AdapterEntityValueCollectionKey, Plus.ILockerEntity, Plus.ILockerEntity> searchUtility,
            string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            // Typed value fields default to the current date, date-time, time of day and false; at
            // most one of them is replaced below by parsing the stored value.
            var today = DateTime.Today;
            var now = DateTime.Now;
            var time = now.TimeOfDay;
            var booleanValue = false;

            // Re-keys the utility's operators as attribute, then operator name, then display
            // utility; the form receives this whole tree.
            IDictionary<string, Dictionary<string, IDisplayOperatorEntitySearchUtility>> entityFilterValues = searchUtility.SupportedOperatorUtilities.ToDictionary(field => field.Key, field => field.Value.ToDictionary(utility => utility.Key, utility => (IDisplayOperatorEntitySearchUtility)utility.Value));

            // Every attribute starts with no selected operator; only the search's attribute gets
            // its operator set below. The operator names offered per attribute come from the inner
            // keys.
            IDictionary<string, string> entityFilterDisplayValues = entityFilterValues.ToDictionary(utilityPair => utilityPair.Key, utilityPair => (string)null);

            var entityFilterDisplayOperators = entityFilterValues.ToDictionary(utilityPair => utilityPair.Key, utilityPair => utilityPair.Value.Keys.ToArray());

            var attribute = searchContext.Attribute;

            entityFilterDisplayValues[attribute] = searchContext.Operator;

            // The search's attribute must be one the utility supports, or this dictionary lookup
            // throws KeyNotFoundException.
            var displayUtilities = entityFilterValues[attribute];

            // A null operator, as for a new search from AddEntityColumnSearch, takes the
            // attribute's first operator utility; otherwise the named operator's utility is used.
            // Its ValueType decides how the stored value is parsed.
            var valueType = (searchContext.Operator == null) ? displayUtilities.First().Value : displayUtilities[searchContext.Operator];
            var value = searchContext.Value;
            // A stored value is parsed back into the typed field for the operator's value type;
            // dates use the invariant culture, matching how WriteCreateOrEditColumnSearch formats
            // them. Other types keep only the raw string in Value. Text that does not parse makes
            // the Parse call throw.
            if (value != null)
                switch (valueType.ValueType)
                {

                    case ValueType.Date:
                        today = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case ValueType.DateTime:
                        now = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case ValueType.Time:
                        time = TimeSpan.Parse(value);
                        break;
                    case ValueType.Boolean:
                        booleanValue = bool.Parse(value);
                        break;
                }

            // SearchId is Guid.Empty for a new search, and the parent-view strings become empty
            // instead of null.
            var information = new EntityColumnSearchViewInformation
            {
                EditMode = edit,
                SearchId = searchId ?? Guid.Empty,
                PartitionId = partitionId,
                SchemaKeyIdentifier = identifier,
                Attribute = attribute,
                OperatorSelections = entityFilterDisplayValues,
                AvailableOperatorSelections = entityFilterDisplayOperators,
                CompleteAvailableOperatorSelections = entityFilterValues,
                Value = value,
                DateValue = today,
                DateTimeValue = now,
                BooleanValue = booleanValue,
                TimeSpanValue = time,
                FieldDefinitionType = fieldDefinition,
                ExtraInformation = extraInformation ?? string.Empty,
                ParentViewName = parentViewName ?? string.Empty,
                ParentViewController = parentViewController ?? string.Empty,
                FromAdapter = fromAdapter
            };
            
            return PartialView("LockerEntityColumnSearch", information);
        }

        private async Task<IEnumerable<KeyValuePair<Guid, string>>> LockerFieldSetPriorities(Guid lockerId, string fieldName, Func<Plus.PriorityFieldRemotingInformation, IEnumerable<Guid>> getPriorities)
        {
            // A locker's priority entries are named from the adapter list only; an id with no
            // adapter gives null and so the missing-partition text.
            return await FieldSetPriorities(lockerId, fieldName, getPriorities, async partitionId => (await SafeGetAdapter(partitionId))?.AdapterName);
        }

        private async Task<IEnumerable<KeyValuePair<Guid, string>>> AdapterFieldSetPriorities(Guid adapterId, string fieldName, Func<Plus.PriorityFieldRemotingInformation, IEnumerable<Guid>> getPriorities)
        {
            // Names are tried against lockers first and, only when no locker matches, against
            // adapters.
            return await FieldSetPriorities(adapterId, fieldName, getPriorities, async partitionId =>
                                        (
                                            (await SafeGetLocker(partitionId))?.DisplayName
                                            ?? (await SafeGetAdapter(partitionId))?.AdapterName
                                        ));

        }

        private async Task<IEnumerable<KeyValuePair<Guid, string>>> FieldSetPriorities(Guid partitionId, string fieldName, Func<Plus.PriorityFieldRemotingInformation, IEnumerable<Guid>> getPriorities, Func<Guid, Task<string>> getPartitionName)
        {
            // Reads the field's priority record, picks the set or unset ids through getPriorities,
            // and resolves every name concurrently. This read is not wrapped in
            // HandleRemoteException, so its failures propagate.
            var info = await LinkClient.GetPartitionFieldPriorityAsync(partitionId, new[] { fieldName });

            // Task.WhenAll keeps the input order, so the pairs come out in priority order; a name
            // that resolves to null becomes the missing-partition text. Each name lookup fetches
            // the full locker or adapter list.
            return await Task.WhenAll(
                getPriorities(info).Select(async fieldSetPriorityId =>
                    new KeyValuePair<Guid, string>(fieldSetPriorityId,
                        (await getPartitionName(fieldSetPriorityId)) ?? LockerResources.MissingPartitionText))
                );
        }

        private async Task WriteCreateOrEditColumnSearch(EntityColumnSearchViewInformation incomingViewInformation, string searchContext, string extraInformation,
            string parentViewName, IDictionary<ValueType, IOperableIdentifierEntitySearchUtility<IOperatorEntitySearchUtility<AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.LockerEntity>, AdapterEntityValueCollectionKey, Plus.LockerEntity, Plus.LockerEntity>> utilities)
        {
            var partitionId = incomingViewInformation.PartitionId;
            var attribute = incomingViewInformation.Attribute;
            // The selected operator is read from the posted selections under the posted attribute;
            // the posted model must hold an entry for that attribute.
            var @operator = incomingViewInformation.OperatorSelections[attribute];

            var identifier = incomingViewInformation.SchemaKeyIdentifier;

            var retrievalInformation = await DataTablesRetrievalInformation(partitionId, searchContext, extraInformation, parentViewName);

            ValueType noneSchemaColumnType;
            // Column type resolution matches AddEntityColumnSearch, but the search utilities used
            // are the LockerEntity ones passed in.
            var fieldDefinitionType = _NoneSchemaColumns.TryGetValue(identifier, out noneSchemaColumnType)
                ? noneSchemaColumnType
                : retrievalInformation.SchemaTypes[identifier];

            // Picks the utility by field type, attribute and operator; its ValueType decides how
            // the typed value is turned into text.
            var operatorEntitySearchUtility = utilities[fieldDefinitionType].SupportedOperatorUtilities[attribute][@operator];

            string value;
            // Scripted forms post typed fields, formatted here: dates as day, abbreviated month
            // and four-digit year in the invariant culture, date-times with a 24-hour time added,
            // times in TimeSpan's default format, and booleans as True or False, all readable
            // again by ReadCreateOrEditColumnSearch. Other value types, and every non-scripted
            // form, use the raw Value.
            if (incomingViewInformation.IsScripted)
                switch (operatorEntitySearchUtility.ValueType)
                {
                    case ValueType.Date:
                        value = incomingViewInformation.DateValue.ToString("dd/MMM/yyyy",
                            System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case ValueType.DateTime:
                        value = incomingViewInformation.DateTimeValue.ToString("dd/MMM/yyyy HH:mm:ss",
                            System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case ValueType.Time:
                        value = incomingViewInformation.TimeSpanValue.ToString();
                        break;
                    case ValueType.Boolean:
                        value = incomingViewInformation.BooleanValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    default:
                        value = incomingViewInformation.Value;
                        break;
                }
            else value = incomingViewInformation.Value;

            // The container records identifier, operator, value and attribute; Convert keeps only
            // the first three when building filters.
            var containerInformation = new IdentifierEntitySearchInformation(identifier, @operator, value, attribute);

            // Edit replaces the container stored under SearchId; otherwise a new container is
            // added for the partition.
            if (incomingViewInformation.EditMode)
            {
                _SearchContainersConsumer.Update(partitionId, incomingViewInformation.SearchId, containerInformation);
            }
            else
            {
                _SearchContainersConsumer.Add(partitionId, containerInformation);
            }
        }



        #endregion

        private async Task<EntityRetrievalInformation<AdapterEntityValueCollectionKey>> DataTablesRetrievalInformation(Guid partitionId, string searchContext, string extraInformation, string parentViewName)
        {
            // Turns the current request's DataTables parameters into retrieval information for the
            // partition.
            var dataTablesInformation = _DataTablesInformationFactory.Value.CreateComponent(HttpContext.Request);

            var orderingInformation = new List<IdentityBroker.OrderingInformation>();

            var directions = dataTablesInformation.Sorting.Directions;
            var sortedColumns = dataTablesInformation.Sorting.Columns;
            var columnNames = dataTablesInformation.Columns;
            var isSortable = dataTablesInformation.Sorting.AreSortable;
            // Each sorting pair maps a position in the sort arrays (Key) to a column index
            // (Value); sortable entries become ordering by that column's name and direction. For
            // example a pair (0, 2) whose first sort entry is sortable and ascending orders
            // ascending by the third column name.
            sortedColumns.Visit(pair =>
            {
                var startIndex = pair.Key;
                var columnIndex = pair.Value;
                if (isSortable[startIndex])
                {
                    orderingInformation.Add(new IdentityBroker.OrderingInformation { Field = columnNames[columnIndex], Ascending = directions[startIndex] == System.Web.UI.WebControls.SortDirection.Ascending });
                }
            });

            // Only the first ordering is used, or none when nothing is sortable; Start and Length
            // from the request become skip and take.
            return await CurrentRetrievalInformation(partitionId, dataTablesInformation.Start, dataTablesInformation.Length, orderingInformation.FirstOrDefault(), searchContext, extraInformation, parentViewName);
        }

        private async Task<EntityRetrievalInformation<AdapterEntityValueCollectionKey>> CurrentRetrievalInformation(Guid partitionId, int? skip, int? take, IdentityBroker.OrderingInformation orderingInformation, string context, string extraInformation = null, string parentViewName = null)
        {
            // Combines the partition's session filters with paging, ordering and the schema
            // contract and schema resolved for the context. The two schema delegates are awaited
            // one after the other; DefaultPartitionSchema throws when no locker schema is read.
            var sessionContainers = _SearchContainersConsumer.Get(partitionId);
            var filterInformations = sessionContainers.Values.Select(Convert).ToArray();
            var schemaContractRetrieval = GetPartitionSchemaContractRetrieval(context);
            var schemaRetrieval = GetPartitionSchemaRetrieval(context);
            var retrievalInformation = new EntityRetrievalInformation<AdapterEntityValueCollectionKey>(partitionId, skip, take, orderingInformation, await schemaContractRetrieval(partitionId), filterInformations, await schemaRetrieval(partitionId), extraInformation, parentViewName);
            return retrievalInformation;
        }

        /// <summary>
        /// Copies identifier, operator and value into a filter; the attribute is not carried into
        /// it.
        /// </summary>
        private static IdentityBroker.FilterInformation Convert(IIdentifierEntitySearchInformation info)
        {
            return new IdentityBroker.FilterInformation
            {
                Field = info.Identifier,
                Operator = info.Operator,
                Value = info.Value
            };
        }

        /// <summary>
        /// Builds SearchInformation from retrieval information, with skip 0 and take DefaultTake
        /// when unset, and waits synchronously on getResults for the partition.
        /// </summary>
        private TResult InnerRetrievalToResults<TResult>(EntityRetrievalInformation<AdapterEntityValueCollectionKey> retrievalInformation, Func<Guid, IdentityBroker.SearchInformation, Task<TResult>> getResults)
        {
            var searchInformation = new IdentityBroker.SearchInformation
            {
                FilterInformation = retrievalInformation.FilterInformation.ToArray(),
                OrderingInformation = retrievalInformation.OrderingInformation,
                Skip = retrievalInformation.Skip ?? default(int),
                Take = retrievalInformation.Take ?? DefaultTake
            };
            return getResults(retrievalInformation.Partition, searchInformation).Result;
        }

        private async Task<IEnumerable<LockerViewInformation>> GetAllLockerViewInformations()
        {
            // Returns every locker configuration as view objects, an empty array when the read
            // yields its default.
            return (await HandleRemoteException(() => LockerClient.GetLockerConfigurationsAsync(),
                                               new ObservableCollection<Plus.LockerRemotingInformation>()))
                    .Select(locker => locker.ToView()).ToArray();
        }

        private async Task<AdapterRemotingConfigurationInformation> SafeGetAdapter(Guid adapterId)
        {
            // Finds one adapter by id in the full adapter list; null when absent, and
            // SingleOrDefault throws if two adapters share the id.
            return (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new ObservableCollection<AdapterRemotingConfigurationInformation>())).SingleOrDefault(adapter => adapter.AdapterId == adapterId);
        }

        private async Task<Plus.LockerRemotingInformation> SafeGetLocker(Guid lockerId)
        {
            // Finds one locker by key in the full locker list; null when absent, and
            // SingleOrDefault throws if two lockers share the key.
            return (await HandleRemoteException(() => LockerClient.GetLockerConfigurationsAsync(), new ObservableCollection<Plus.LockerRemotingInformation>()))
                .SingleOrDefault(locker => locker.Key == lockerId);
        }

        private async Task<SchemaViewInformation> SchemaConfigurationsToView(Guid id, IDictionary<Guid, IdentityBroker.EntitySchemaFieldDefinitionConfiguration> schemaConfigurations)
        {
            // Validator descriptions are keyed by Name; duplicate names make ToDictionary throw.
            var entitySchemaFieldDefinitionFactoryDescriptions = (await HandleRemoteException(() => ConnectorClient.AvailableConnectorFieldDefinitionsAsync(), new ObservableCollection<IdentityBroker.EntitySchemaFieldDefinitionFactoryDescription>())).ToDictionary(pair => pair.Name);
            // Each row shows the field name and the display name of its validator, looked up by
            // ValidatorFactoryName; a validator name with no description throws
            // KeyNotFoundException. The raw configuration is kept on the row as well.
            var schemaRows = schemaConfigurations.Select(schemaConfiguration => schemaConfiguration.Value)
                       .Select(
                           entitySchemaFieldDefinitionConfiguration =>
                               new SchemaRowViewInformation
                               {
                                   // raw configuration
                                   EntitySchemaFieldDefinitionConfiguration =
                                       entitySchemaFieldDefinitionConfiguration,
                                   Id = entitySchemaFieldDefinitionConfiguration.Id,
                                   FieldName = entitySchemaFieldDefinitionConfiguration.FieldName.ToString(),
                                   ValidatorFactoryName =
                                   entitySchemaFieldDefinitionFactoryDescriptions[
                                       entitySchemaFieldDefinitionConfiguration.ValidatorFactoryName].DisplayName
                               }).ToList();

            return new SchemaViewInformation { PartitionId = id, Rows = schemaRows };
        }

        private async Task<LockerEntityViewInformation> GetAdapterViewEntityInformation(Guid entityId, Guid partitionId)
        {
            // Adapter scope: schema types are re-keyed by their string form, and the schema
            // configuration comes from the adapter.
            return await GetForeignViewEntityInformation(entityId, partitionId, async p => (await AdapterClient.GetAdapterSchemaTypesAsync(p))
                .ToDictionary(field => (AdapterEntityValueCollectionKey)field.Key.ToString(), field => field.Value),
                p => AdapterClient.GetAdapterSchemaConfigurationAsync(p));
        }

        private async Task<LockerEntityViewInformation> GetConnectorViewEntityInformation(Guid entityId, Guid partitionId)
        {
            // Connector scope: same shape as the adapter scope, with types and schema read from
            // the connector.
            return await GetForeignViewEntityInformation(entityId, partitionId, async p => (await ConnectorClient.GetConnectorSchemaTypesAsync(p))
                .ToDictionary(field => (AdapterEntityValueCollectionKey)field.Key.ToString(), field => field.Value),
                p => ConnectorClient.GetConnectorSchemaConfigurationAsync(p));
        }

        private async Task<LockerEntityViewInformation> GetForeignViewEntityInformation(Guid entityId, Guid partitionId, Func<Guid, Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>>> getSchemaTypes, Func<Guid, Task<IdentityBroker.RemotingEntitySchemaConfiguration>> getSchema)
        {
            // Searches the partition for the entity by EntityId with Take 1. These remote calls
            // are not wrapped in HandleRemoteException, so failures propagate.
            var entity = (await EntityClient.SearchEntitiesAsync(partitionId, new IdentityBroker.SearchInformation
            {
                FilterInformation = new[] { new IdentityBroker.FilterInformation { Field = "EntityId", Operator = "==", Value = entityId.ToString() } },
                OrderingInformation = null,
                Skip = 0,
                Take = 1
            })).Entities.SingleOrDefault();

            var schemaTypes = await getSchemaTypes(partitionId);
            string stringDn = null;
            // A missing entity is not an error here: DN stays null and the created and modified
            // times below fall back to default(DateTime).
            if (entity?.DN != null) stringDn = entity.DN;

            return new LockerEntityViewInformation
            {
                PartitionId = partitionId,
                EntityId = entityId,
                EntityValues = LockerEntitySerializer.EntityDisplayValues(entity, schemaTypes),
                EntityDn = stringDn,
                Schema = (await getSchema(partitionId)).FromRemoting(),
                EntityCreatedTime = entity?.CreatedTime ?? default(DateTime),
                EntityModifiedTime = entity?.ModifiedTime ?? default(DateTime)
            };
        }

        #region Schema retrieval methods

        private PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey> GetPartitionSchemaContractRetrieval(string context)
        {
            PartitionSchemaContractRetrieval<AdapterEntityValueCollectionKey> retrieval;
            // Returns the contract retrieval registered for context, or the first registered one
            // when context is null or unknown.
            return
                context != null && SchemaContractRetrieval.TryGetValue(context, out retrieval)
                ? retrieval
                : SchemaContractRetrieval.First().Value;
        }

        private PartitionSchemaRetrieval GetPartitionSchemaRetrieval(string context)
        {
            PartitionSchemaRetrieval retrieval;
            // Returns the schema retrieval registered for context, or the first registered one
            // when context is null or unknown.
            return
                context != null && SchemaRetrieval.TryGetValue(context, out retrieval)
                ? retrieval
                : SchemaRetrieval.First().Value;
        }


        private async Task<IdentityBroker.RemotingEntitySchemaConfiguration> DefaultPartitionSchema(Guid partitionid)
        {
            // A null result, which is also the default given to HandleRemoteException, throws
            // NullReferenceException with this method's name as the message.
            var schema = await HandleRemoteException(() => LockerClient.GetLockerSchemaConfigurationAsync(partitionid), (IdentityBroker.RemotingEntitySchemaConfiguration)null);
            if (schema == null)
                throw new NullReferenceException($"{nameof(DefaultPartitionSchema)}");
            return schema;
        }


        private async Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> DefaultPartitionSchemaContract(Guid partitionId)
        {
            // Maps the locker's schema type pairs into a dictionary keyed by each key's string
            // form; duplicate keys after conversion make ToDictionary throw.
            return (await HandleRemoteException(() => LockerClient.GetLockerSchemaTypesAsync(partitionId), new ObservableCollection<Plus.LockerSchemaTypeValuePair>()))
                .ToDictionary(field => (AdapterEntityValueCollectionKey)field.Key.ToString(), field => field.Value);
        }

        private LockerEntityRetrieval GetEntityRetrieval(string context)
        {
            LockerEntityRetrieval retrieval;
            // Entity retrieval for the context; a null or unknown context falls back to the first
            // entry in EntityRetrieval.
            return
                context != null && EntityRetrieval.TryGetValue(context, out retrieval)
                ? retrieval
                : EntityRetrieval.First().Value;
        }
        #endregion

        #region Datatable select methods

        private object DeleteJoinsSearchRetrieval(EntityColumnSearchViewInformation information)
        {
            // Route values for returning to the delete-joins view: the link id from
            // ExtraInformation, plus fromAdapter only when the posted model has it.
            var linkId = information.ExtraInformation.ExtraInformationToLinkId();
            if (information.FromAdapter.HasValue)
                return new { linkId, fromAdapter = information.FromAdapter };
            return new { linkId };
        }

        private object AddManualJoinsSearchRetrieval(EntityColumnSearchViewInformation information)
        {
            // Builds the same route values as the delete-joins version, for the add-manual-joins
            // view.
            var linkId = information.ExtraInformation.ExtraInformationToLinkId();
            if (information.FromAdapter.HasValue)
                return new { linkId, fromAdapter = information.FromAdapter };
            return new { linkId };
        }

        private DatatableSelectType AddManualJoinsOrDeleteJoinDatatableSelectTypeRetrieval(SearchEntitiesViewInformation information)
        {
            // Select type for the search grid embedded in a join view: None without a parent,
            // single Select for AddManualJoins, Checkbox for any other parent.
            var parentName = information.ParentViewName;
            if (string.IsNullOrEmpty(parentName)) return DatatableSelectType.None;
            return parentName == "AddManualJoins" ? DatatableSelectType.Select : DatatableSelectType.Checkbox;
        }

        #endregion
    }
}
