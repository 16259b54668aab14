/*
 * Serves the MVC pages that manage adapters. They list and group adapters, show details and job
 * statistics, create, edit, copy and delete adapters, set the distinguished-name template, and
 * order and edit transformations. Most actions call AdapterClient, ConnectorClient,
 * AdapterStatisticsClient or AdapterGroupClient, usually through HandleRemoteException, and then
 * either render a view model or redirect to AdapterDetails or Index. Creating or editing an
 * adapter takes two posts: ConfigureAdapter validates the names and loads the schema, then
 * ConfigureAdapterSetDN saves the adapter. Entity search and viewing come from
 * IdentityBrokerEntitySearchController; the overrides here only attach site-map nodes and mark the
 * context as belonging to an adapter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Extensions.Adapter;
using Elmerio.Connect.Web.Extensions.Connector;
using Elmerio.Connect.Web.Extensions.Scheduling;
using Elmerio.Connect.Web.Extensions.SiteMap;
using Elmerio.Connect.Web.Models.Adapter;
using Elmerio.Connect.Web.Models.Entity;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Logging;
using ZenmeDor.Web;
using ZenmeDor.Web.Logging;
using ZenmeDor.Web.SiteMap;
using Elmerio.IdentityBroker.Entity.Hints;
using Elmerio.IdentityBroker.Entity.Schema;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Every action needs at least standard permissions. Actions that change or remove things add
    /// stricter ElmerioAuthorize roles, and the strictest (ApplicationAdministrators) guard
    /// clearing and deleting.
    /// </summary>
    [ElmerioAuthorize(ElmerioRoles.UserWithStandardPermissions)]
    public class AdapterController : IdentityBrokerEntitySearchController
    {

        /// <summary>
        /// Passed explicitly to PartialView in Transformations, because the view sits in a
        /// Transformations subfolder rather than being found by the action name alone.
        /// </summary>
        private const string TransformationsViewName = "Transformations/Transformations";

        /// <summary>
        /// Redirects to Index with the given group id. Every caller in this controller passes null,
        /// so Index opens without a preselected group.
        /// </summary>
        private readonly Func<Guid?, ActionResult> _RedirectToIndexAction;
        /// <summary>
        /// Turns a posted AdapterViewInformation into the configuration sent to AddAdapterAsync or
        /// UpdateAdapterAsync. It needs no remote client, so the constructor can create it.
        /// </summary>
        private readonly Lazy< AdapterViewInformationToBasicRemotingConfigurationAdapter> _AdapterViewInformationToBasicRemotingConfigurationAdapter;

        /// <summary>
        /// Builds an AdapterViewInformation from a remote adapter configuration as a Task.
        /// Adapters, AdapterDetails and EditAdapter use it, and it is assigned only in Initialize.
        /// </summary>
        private Lazy<IValueAdapter<Task<AdapterViewInformation>, AdapterRemotingConfigurationInformation>> _AdapterViewInformationAdapter;
        /// <summary>
        /// Builds the schema view models used by PreviewSchemaAfterTransformation and
        /// Transformations. Like the field above, it is assigned only in Initialize.
        /// </summary>
        private Lazy<EntitySchemaViewInformationFactory> _EntitySchemaViewInformationFactory;

        /// <summary>Initializes this instance.</summary>
        public override void Initialize()
        {
            // Both lazy fields below are assigned here, not in the constructor. An action that
            // read their Value before Initialize had run would find them null.
            base.Initialize();
            // The factories receive delegates rather than client values. AdapterClient and
            // ConnectorClient are therefore read only when a lazy value is first created during an
            // action, not at this point.
            _AdapterViewInformationAdapter = new Lazy<IValueAdapter<Task<AdapterViewInformation>, AdapterRemotingConfigurationInformation>>(() => new RemotingConfigurationToAdapterViewInformationAdapter(() => AdapterClient, () => ConnectorClient));
            _EntitySchemaViewInformationFactory = new Lazy<EntitySchemaViewInformationFactory>(() => new EntitySchemaViewInformationFactory(() => ConnectorClient));
        }
        /// <summary>
        /// Sets up the members that need no remote client. It also registers the dynamic titles
        /// named by the AdapterDetails and SearchEntities site-map attributes.
        /// </summary>
        public AdapterController()
        {
            _AdapterViewInformationToBasicRemotingConfigurationAdapter = new Lazy<AdapterViewInformationToBasicRemotingConfigurationAdapter>(() => new AdapterViewInformationToBasicRemotingConfigurationAdapter());
            // Kept as a delegate so that each call builds a fresh redirect result for the current
            // request. It is used when a requested adapter or connector cannot be loaded.
            _RedirectToIndexAction = id => RedirectToAction("Index", new { id });

            // Registers with the static site-map provider each time a controller is constructed.
            // The lambda closes over this instance, so the title lookup uses this controller's
            // AdapterClient.
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval("AdapterAdapterDetailsDynamic", (s, a, c, v, d, p, sd) =>
            {
                // AdapterId is the dynamic value that the DynamicValueMapping attributes fill from
                // the id route value. Guid.Parse throws if that text is not a Guid.
                var id = v["AdapterId"].ToString();
                // Blocks on Result because the title callback has to return a string
                // synchronously.
                var adapter = AdapterClient.GetAdapterAsync(Guid.Parse(id)).Result;
                return adapter.AdapterName;
            });
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval("AdapterSearchEntitiesDynamic", (s, a, c, v, d, p, sd) =>
            {
                var searchContext = sd["searchContext"];
                // Every entity search gets the same resource title here, whichever adapter it
                // belongs to. GetContextTitle builds the adapter-specific title.
                return AdapterResources.EntitySearchTitle;
            });
        }

        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterTransformationDescription", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
        public async Task<ActionResult> TransformationDescription(string transformationType)
        {
            // The transformation type is sent wrapped in a one-element array, which is the form
            // the remote call takes.
            var transformationDescription = await AdapterClient.GetTransformationDescriptionAsync(new []{ transformationType });
            // Returned as a partial, so the description fills part of an existing page.
            return PartialView(transformationDescription);
        }
        [ElmerioSiteNode("AdapterIndex", typeof(IdentityBrokerSiteMapResources), "HomeIndex")]
        public async Task<ActionResult> Index(Guid? groupId)
        {
            // Caching is turned off before anything else, so the group list is always fetched
            // fresh.
            DisableCacheability();
            // When fetching the groups fails, the empty collection passed as the fallback is used,
            // and the index still renders with no groups.
            var adapterGroups = await HandleRemoteException(() => AdapterGroupClient.GetAdapterGroupsAsync(), new ObservableCollection<AdapterGroup>());
            // Only the groups and the selected group are loaded here. The adapter list comes
            // separately from the Adapters partial for the same groupId.
            var viewInformation = new AdapterIndexViewInformation
            {
                AdapterGroups = adapterGroups.ToArray(),
                SelectedGroup = groupId
            };
            return View(viewInformation);
        }

        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterAdapters", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
        public async Task<ActionResult> Adapters(Guid? groupId)
        {
            DisableCacheability();
            // Not wrapped in HandleRemoteException, so a failure here propagates out of the action
            // rather than being replaced by a fallback.
            IEnumerable<AdapterRemotingConfigurationInformation> adapters = await AdapterClient.GetAllAdaptersAsync();
            if (groupId.HasValue)
            {
                // Keeps only adapters whose Groups contain the requested group; with no groupId
                // every adapter stays. The filter is deferred and runs when Select enumerates it
                // below.
                adapters = adapters.Where(adapter => adapter.Groups.Contains(groupId.Value));
            }
            // Select starts one Transform task per adapter, and Task.WhenAll awaits them together.
            // The resulting array keeps the order of the filtered adapters.
            var viewInformation = new AdaptersViewInformation()
            {
                Adapters = await Task.WhenAll(adapters.Select(_AdapterViewInformationAdapter.Value.Transform)),
                GroupId = groupId
            };
            return PartialView(viewInformation);
        }

        /// <summary>
        /// A bulk operation over the ids the index page sends. It returns a bare Task, so the
        /// response carries no view or redirect.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterAdapterIndexOperations", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task AdapterIndexOperations(IEnumerable<Guid> adapters, string function, Guid? groupId)
        {
            // The switch is case-sensitive, and any function name other than the four below
            // changes nothing, though the group selection is still saved.
            switch(function)
            {
                // Fans out one remote call per selected id and waits for all of them with
                // WhenAllComplete, inside a single HandleRemoteException.
                case "Enable": await HandleRemoteException(() => adapters.Select(id => AdapterClient.ToggleAdapterEnabledAsync(id, true)).WhenAllComplete()); break;
                case "Disable": await HandleRemoteException(() => adapters.Select(id => AdapterClient.ToggleAdapterEnabledAsync(id, false)).WhenAllComplete()); break;
                // Delete and Clear use the same fan-out pattern with RemoveAdapterAsync and
                // ClearAdapterAsync.
                case "Delete": await HandleRemoteException(() => adapters.Select(id => AdapterClient.RemoveAdapterAsync(id)).WhenAllComplete()); break;
                case "Clear": await HandleRemoteException(() => adapters.Select(id => AdapterClient.ClearAdapterAsync(id)).WhenAllComplete()); break;
            }
            // The group the user was viewing goes into TempData so the next request can restore
            // it.
            if (groupId.HasValue)
            {
                // Add, unlike the indexer, throws if adapterGroupSelection is already present in
                // this TempData.
                TempData.Add("adapterGroupSelection", groupId.Value.ToString());
            }
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action. The adapter
        /// id may arrive as either id or adapterId.
        /// </summary>
        [HttpGet, ElmerioSiteNode("AdapterAdapterDetails", typeof(IdentityBrokerSiteMapResources), "AdapterIndex", DynamicTitle = "AdapterAdapterDetailsDynamic"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ValidateInput(false)]
        public async Task<ActionResult> AdapterDetails(Guid? id, Guid? adapterId = null)
        {
            DisableCacheability();
            var viewInfo = await HandleRemoteException(async () =>
            {
                // id wins when both are supplied. If both are null, Value throws inside the
                // lambda, and the lambda produces no view information.
                var adapterConfiguration = await AdapterClient.GetAdapterAsync((id ?? adapterId).Value);
                // The transform fills in what the details view needs beyond the raw configuration,
                // and it may make further client calls.
                var adapterViewInformation = await _AdapterViewInformationAdapter.Value.Transform(adapterConfiguration);
                return adapterViewInformation;
            }, null);
            // A null result comes from the fallback passed above, meaning the fetch or the
            // transform failed, and the user is sent back to the adapter index.
            if (viewInfo == null)
                return _RedirectToIndexAction(null);

            return View(viewInfo);
        }

        /// <summary>
        /// Copies the remote operation statistics into a view model. isInLine is passed through
        /// unchanged for the partial to use.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterAdapterStatistics", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> AdapterStatistics(Guid id, bool isInLine)
        {
            DisableCacheability();
            var baseStatisticsInformation = await AdapterStatisticsClient.GetAdapterOperationStatisticsAsync(id);
            // LastErrorDurationTicks arrives as a tick count and is converted with
            // TicksToTimeSpan. The other fields are copied as they are.
            return PartialView(new AdapterOperationStatisticsViewInformation
            {
                AdapterId = id,
                EntityCount = baseStatisticsInformation.EntityCount,
                LastError = baseStatisticsInformation.LastError,
                LastErrorDuration = baseStatisticsInformation.LastErrorDurationTicks.TicksToTimeSpan(),
                LastErrorMessage = baseStatisticsInformation.LastErrorMessage,
                PendingChanges = baseStatisticsInformation.PendingChanges,
                Running = baseStatisticsInformation.Running,
                SnapshotTime = baseStatisticsInformation.SnapshotTime,
                IsInLine = isInLine
            });
        }

        /// <summary>
        /// Each job-statistics action follows one pattern: fetch one record and copy its running
        /// flag, start and completion times, count, duration, error text and success flags into a
        /// job view model.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterImportAllJob", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> ImportAllJob(Guid id)
        {
            DisableCacheability();
            // The remote call is not wrapped, so if the statistics cannot be read, no model is
            // built.
            var importAllStatistics = await AdapterStatisticsClient.GetAdapterImportAllStatisticsAsync(id);
            return PartialView(new AdapterStatisticsImportAllJobViewInformation()
            {
                Running = importAllStatistics.Running,
                LastRunStarted = importAllStatistics.Started,
                LastRunCompleted = importAllStatistics.Completed,
                LastRunCount = importAllStatistics.Count,
                LastRunDuration = importAllStatistics.DurationTicks.TicksToTimeSpan(),
                LastRunErrorMessage = importAllStatistics.ErrorMessage,
                LastRunErrored = importAllStatistics.Errored,
                LastRunSucceeeded = importAllStatistics.Succeeded
            });
        }

        /// <summary>
        /// Same mapping as ImportAllJob, fed from the import-changes statistics.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterImportChangesJob", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> ImportChangesJob(Guid id)
        {
            DisableCacheability();
            var importChangesStatistics = await AdapterStatisticsClient.GetAdapterImportChangesStatisticsAsync(id);
            return PartialView(new AdapterStatisticsImportChangesJobViewInformation()
            {
                Running = importChangesStatistics.Running,
                LastRunStarted = importChangesStatistics.Started,
                LastRunCompleted = importChangesStatistics.Completed,
                LastRunCount = importChangesStatistics.Count,
                LastRunDuration = importChangesStatistics.DurationTicks.TicksToTimeSpan(),
                LastRunErrorMessage = importChangesStatistics.ErrorMessage,
                LastRunErrored = importChangesStatistics.Errored,
                LastRunSucceeeded = importChangesStatistics.Succeeded
            });
        }

        /// <summary>
        /// Same fields as the import jobs, read from the delete-entities statistics.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterDeleteEntitiesJob", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> DeleteEntitiesJob(Guid id)
        {
            DisableCacheability();
            var deleteEntitiesStatistics = await AdapterStatisticsClient.GetAdapterDeleteEntitiesStatisticsAsync(id);
            return PartialView(new AdapterStatisticsDeleteJobViewInformation()
            {
                Running = deleteEntitiesStatistics.Running,
                LastRunCompleted = deleteEntitiesStatistics.Completed,
                LastRunCount = deleteEntitiesStatistics.Count,
                LastRunDuration = deleteEntitiesStatistics.DurationTicks.TicksToTimeSpan(),
                LastRunErrorMessage = deleteEntitiesStatistics.ErrorMessage,
                LastRunErrored = deleteEntitiesStatistics.Errored,
                LastRunSucceeeded = deleteEntitiesStatistics.Succeeded,
                LastRunStarted = deleteEntitiesStatistics.Started,
            });
        }

        /// <summary>
        /// Same fields again, read from the add-entities statistics, with Started mapped last.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterAddEntitiesJob", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> AddEntitiesJob(Guid id)
        {
            DisableCacheability();
            var addEntitiesJob = await AdapterStatisticsClient.GetAdapterAddEntitiesStatisticsAsync(id);
            return PartialView(new AdapterStatisticsInsertJobViewInformation()
            {
                Running = addEntitiesJob.Running,
                LastRunCompleted = addEntitiesJob.Completed,
                LastRunCount = addEntitiesJob.Count,
                LastRunDuration = addEntitiesJob.DurationTicks.TicksToTimeSpan(),
                LastRunErrorMessage = addEntitiesJob.ErrorMessage,
                LastRunErrored = addEntitiesJob.Errored,
                LastRunSucceeeded = addEntitiesJob.Succeeded,
                LastRunStarted = addEntitiesJob.Started,
            });
        }

        /// <summary>
        /// Restricted to administrators. The result of HandleRemoteException is not inspected, so
        /// the user lands on AdapterDetails whether the call worked or not.
        /// </summary>
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.ApplicationAdministrators)]
        public async Task<ActionResult> ClearChanges(Guid id)
        {
            await HandleRemoteException(() => AdapterClient.ClearChangesAsync(id));
            return RedirectToAction("AdapterDetails", new { id });
        }

        /// <summary>
        /// Same shape as ClearChanges, but it calls ClearContextAsync.
        /// </summary>
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.ApplicationAdministrators)]
        public async Task<ActionResult> ClearContext(Guid id)
        {
            await HandleRemoteException(() => AdapterClient.ClearContextAsync(id));
            return RedirectToAction("AdapterDetails", new { id });
        }

        /// <summary>
        /// Needs only extra permissions, not administrator rights, and redirects to the details
        /// page whatever the outcome.
        /// </summary>
        [ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> SimulateChanges(Guid id)
        {
            await HandleRemoteException(() => AdapterClient.SimulateChangesAsync(id));
            return RedirectToAction("AdapterDetails", new { id });
        }

        /// <summary>
        /// The only job partial here that needs administrator rights. Besides the clear-job
        /// statistics, it gives the partial the adapter's enabled and inhibited flags and the
        /// global scheduler state.
        /// </summary>
        [HttpGet, HandleErrorPartialView, ElmerioSiteNode("AdapterClearEntitiesJob", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.ApplicationAdministrators)]
        public async Task<ActionResult> ClearEntitiesJob(Guid id)
        {
            DisableCacheability();
            // This record has no count, so LastRunCount is not set, unlike the other job models.
            var clearEntitiesJob = await AdapterStatisticsClient.GetAdapterClearEntitiesStatisticsAsync(id);
            return PartialView(new AdapterStatisticsClearJobViewInformation()
            {
                Running = clearEntitiesJob.Running,
                LastRunCompleted = clearEntitiesJob.Completed,
                LastRunDuration = clearEntitiesJob.DurationTicks.TicksToTimeSpan(),
                LastRunErrorMessage = clearEntitiesJob.ErrorMessage,
                LastRunErrored = clearEntitiesJob.Errored,
                LastRunStarted = clearEntitiesJob.Started,
                LastRunSucceeeded = clearEntitiesJob.Succeeded,
                AdapterId = id,
                Enabled = await AdapterClient.GetAdapterEnabledAsync(id),
                Inhibited = await AdapterClient.GetAdapterInhibitedAsync(id),
                SchedulerState = (await IdentityBrokerClient.GetSchedulerStateAsync()).State
            });
        }

        /// <summary>
        /// Sends the template wrapped in a one-element array and returns to the details page
        /// whatever the outcome.
        /// </summary>
        [HttpPost, ElmerioNonSiteMapNode]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> UpdateDNTemplate(Guid adapterId, string template)
        {
            await HandleRemoteException(() => AdapterClient.SetAdapterDNTemplateAsync(adapterId, new[] { template }));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// Same pattern as the other job partials, read from the update-entities statistics, and it
        /// includes the run count.
        /// </summary>
        [HttpGet, HandleErrorPartialView, ElmerioSiteNode("AdapterUpdateEntitiesJob", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> UpdateEntitiesJob(Guid id)
        {
            DisableCacheability();
            var updateEntitiesJob = await AdapterStatisticsClient.GetAdapterUpdateEntitiesStatisticsAsync(id);
            return PartialView(new AdapterStatisticsUpdateJobViewInformation()
            {
                Running = updateEntitiesJob.Running,
                LastRunCompleted = updateEntitiesJob.Completed,
                LastRunDuration = updateEntitiesJob.DurationTicks.TicksToTimeSpan(),
                LastRunErrorMessage = updateEntitiesJob.ErrorMessage,
                LastRunErrored = updateEntitiesJob.Errored,
                LastRunCount = updateEntitiesJob.Count,
                LastRunStarted = updateEntitiesJob.Started,
                LastRunSucceeeded = updateEntitiesJob.Succeeded
            });
        }

        /// <summary>
        /// Enabled and Inhibited are read from the adapter on each request, while id and isScripted
        /// are passed through.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterAdapterFunctions", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> AdapterFunctions(Guid id, bool isScripted)
        {
            var functionsViewInformation = new AdapterFunctionsViewInformation();
            functionsViewInformation.AdapterId = id;
            functionsViewInformation.IsScripted = isScripted;
            functionsViewInformation.Enabled = await AdapterClient.GetAdapterEnabledAsync(id);
            functionsViewInformation.Inhibited = await AdapterClient.GetAdapterInhibitedAsync(id);
            return PartialView(functionsViewInformation);
        }

        /// <summary>
        /// Needs no remote call. It only passes the scripted flag and the selected group to the
        /// partial.
        /// </summary>
        [HttpGet, ElmerioNonSiteMapNode]
        public ActionResult AdaptersFunctions(bool isScripted, Guid? groupId)
        {
            DisableCacheability();
            return PartialView(new StandardAdaptersFunctionsViewInformation
            {
                IsScripted = isScripted,
                SelectedGroup = groupId
            });
        }

        /// <summary>
        /// id is the transformation and containingAdapterId is its adapter. The enabled and
        /// inhibited flags come from the adapter, and the type comes from the transformation
        /// configuration.
        /// </summary>
        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterTransformationFunctions", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> TransformationFunctions(Guid id, Guid containingAdapterId, bool isScripted)
        {
            var transformation = await AdapterClient.GetTransformationConfigurationAsync(containingAdapterId, id);
            var functionsViewInformation = new TransformationFunctionsViewInformation();
            functionsViewInformation.ContainingAdapterId = containingAdapterId;
            functionsViewInformation.IsScripted = isScripted;
            functionsViewInformation.TransformationId = id;
            functionsViewInformation.Enabled = await AdapterClient.GetAdapterEnabledAsync(containingAdapterId);
            functionsViewInformation.Inhibited = await AdapterClient.GetAdapterInhibitedAsync(containingAdapterId);
            functionsViewInformation.TransformationType = transformation.TransformationType;
            return PartialView(functionsViewInformation);
        }

        [HttpPost, ElmerioSiteNode("AdapterEnableAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> EnableAdapter(Guid id)
        {
            // Enable and disable share ToggleEnableState and differ only in the flag they pass.
            return await ToggleEnableState(id, true);
        }

        [HttpPost, ElmerioSiteNode("AdapterDisableAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> DisableAdapter(Guid id)
        {
            return await ToggleEnableState(id, false);
            
        }

        /// <summary>
        /// id is the adapter to return to, and connectorId is the connector that is actually
        /// switched on.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterEnableAdapterConnector", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> EnableAdapterConnector(Guid id, Guid connectorId)
        {
            await HandleRemoteException(() => ConnectorClient.ToggleConnectorEnabledAsync(connectorId, true));
            return RedirectToAction("AdapterDetails", new { id });
        }

        [HttpPost, ElmerioSiteNode("AdapterDisableAdapterConnector", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> DisableAdapterConnector(Guid id, Guid connectorId)
        {
            // Same as EnableAdapterConnector with false, with the call wrapped in an async lambda.
            await HandleRemoteException(async () =>
            {
                await ConnectorClient.ToggleConnectorEnabledAsync(connectorId, false);
            });
            return RedirectToAction("AdapterDetails", new { id });
        }

        /// <summary>
        /// Opens the first step of creating an adapter. baseConnectorId optionally preselects the
        /// connector the adapter will be built on.
        /// </summary>
        [HttpGet, ElmerioSiteNode("AdapterAddAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> AddAdapter(Guid? baseConnectorId)
        {
            DisableCacheability();

            // Stays null when no base connector was given, which makes BaseConnectorName empty
            // below.
            BasicConnectorInformation connector = null;
            if (baseConnectorId.HasValue)
            {
                connector = await HandleRemoteException(() => ConnectorClient.GetConnectorAsync(baseConnectorId.Value), default(BasicConnectorInformation));
                // A base connector id that was given but cannot be fetched sends the user back to
                // the index.
                if (connector == null)
                    return _RedirectToIndexAction(null);
            }
            // The list of all connectors falls back to an empty collection on failure, which leads
            // to the no-connectors message below.
            var allConnectors = await HandleRemoteException(() => ConnectorClient.GetAllConnectorsAsync(), new ObservableCollection<BasicConnectorInformation>());
            // Maps connector id to display name for the picker. ToDictionary throws if two
            // connectors share an id.
            var connectors = allConnectors.ToDictionary(value => value.ConnectorId, value => value.DisplayName);
            // With no connectors there is nothing to build an adapter on, so the index is shown
            // with a message instead of the form.
            if (!connectors.Any())
            {
                TempData["message"] = ConnectorControllerResources.NoConnectorsAvailableMessage;
                return _RedirectToIndexAction(null);
            }
            // A new Guid is made on every GET, so a reloaded form carries a different AdapterId.
            // ConfigureAdapter's uniqueness checks and the final redirect both use the posted
            // value.
            return View("ConfigureAdapter", new AdapterViewInformation()
            {
                AdapterId = Guid.NewGuid(),
                EditMode = false,
                BaseConnectorId = baseConnectorId,
                BaseConnectorName = connector == null ? string.Empty : connector.DisplayName,
                Connectors = connectors,
                Template = string.Empty
            });
        }

        [HttpGet, ElmerioSiteNode("AdapterEditAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> EditAdapter(Guid id)
        {
            DisableCacheability();
            // Loads the adapter and turns it into view information in one guarded call; the null
            // fallback marks a failure.
            var viewInformation = await HandleRemoteException(async () =>
            {
                var adapter = await AdapterClient.GetAdapterAsync(id);
                var adapterViewInformation = await _AdapterViewInformationAdapter.Value.Transform(adapter);

                return adapterViewInformation;
            }, null);
            if (viewInformation == null)
                return _RedirectToIndexAction(null);
            // Editing still needs at least one connector in the transformed model; otherwise the
            // index shows the same message as AddAdapter.
            if (!viewInformation.Connectors.Any())
            {
                TempData["message"] = ConnectorControllerResources.NoConnectorsAvailableMessage;
                return _RedirectToIndexAction(null);
            }
            // EditMode makes the next two posts read the schema from the existing adapter and call
            // UpdateAdapterAsync instead of AddAdapterAsync.
            viewInformation.EditMode = true;
            return View("ConfigureAdapter", viewInformation);
        }

        /// <summary>
        /// Restricted to administrators. The user returns to the index whether or not the delete
        /// worked.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterDeleteAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.ApplicationAdministrators)]
        public async Task<ActionResult> DeleteAdapter(Guid id)
        {
            await HandleRemoteException(async () =>
            {
                // The name is read before the adapter is removed so the success message can
                // include it. If either await throws, the lambda stops and no message is set.
                var adapterName = (await AdapterClient.GetAdapterAsync(id)).AdapterName;
                await AdapterClient.RemoveAdapterAsync(id);
                TempData["message"] = string.Format(AdapterResources.AdapterSuccessfullyDeletedMessageTemplate, adapterName);
            });
            return _RedirectToIndexAction(null);
        }

        /// <summary>
        /// First post of the create or edit flow. It validates the names and connector, then loads
        /// the schema and types that the DN template step needs.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterConfigureAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterIndex")]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> ConfigureAdapter(AdapterViewInformation incomingViewInformation)
        {
            // All four checks run before any decision, so every failure can be reported at once.
            // The remote uniqueness lookups are made even when a name is already invalid.
            var validContainerName = IsNameLdapValid(incomingViewInformation.ContainerName);
            var validObjectClass = IsNameLdapValid(incomingViewInformation.ObjectClass);
            var uniqueContainerName = await IsContainerNameUnique(incomingViewInformation.ContainerName, incomingViewInformation.AdapterId);
            var uniqueObjectClass = await IsObjectClassUnique(incomingViewInformation.ObjectClass, incomingViewInformation.AdapterId);
            // The form is shown again when there are model-binding errors, no base connector, or
            // any failed name check.
            if (!ModelState.IsValid || !incomingViewInformation.BaseConnectorId.HasValue || validContainerName == false || validObjectClass == false || uniqueContainerName == false || uniqueObjectClass == false)
            {
                // The connector picker is rebuilt from the server before the form is shown again.
                // A failed reload gives null and sends the user to the adapter index.
                var connectors = await HandleRemoteException(() => ConnectorClient.GetAllConnectorsAsync(), default(ObservableCollection<BasicConnectorInformation>));
                if (connectors == null)
                    return this.RedirectToAction("Index", "Adapter");

                incomingViewInformation.Connectors = connectors.ToDictionary(connector => connector.ConnectorId, connector => connector.DisplayName);

                {
                    string name;
                    // Restores the display name of the chosen connector when it is still in the
                    // reloaded list; otherwise BaseConnectorName keeps its posted value.
                    if (incomingViewInformation.BaseConnectorId.HasValue && incomingViewInformation.Connectors.TryGetValue(incomingViewInformation.BaseConnectorId.Value, out name))
                    {
                        incomingViewInformation.BaseConnectorName = name;
                    }
                }

                // The errors are attached to their fields, so one field can carry both a validity
                // error and a uniqueness error.
                if (!validContainerName)
                    ModelState.AddModelError("ContainerName", AdapterResources.AdapterRequiresContainerNameValidationText);
                if (!validObjectClass)
                    ModelState.AddModelError("ObjectClass", AdapterResources.AdapterRequiresObjectClassValidationText);
                // A blank container name always gets this error, because IsContainerNameUnique
                // returns false for empty or whitespace input without asking the server.
                if (!uniqueContainerName)
                    ModelState.AddModelError("ContainerName", AdapterResources.AdapterRequiresContainerNameUniquenessText);
                if (!uniqueObjectClass)
                    ModelState.AddModelError("ObjectClass", AdapterResources.AdapterRequiresObjectClassUniquenessText);

                return View("ConfigureAdapter", incomingViewInformation);
            }

            IEntitySchemaConfiguration schema;
            IDictionary<GroupedNameValueCollectionKey, ValueType> types;
            try
            {
                // In edit mode the schema comes from the adapter itself. For a new adapter it
                // comes from the base connector, whose id the check above has proved non-null.
                var remoteSchema = incomingViewInformation.EditMode ? await AdapterClient.GetAdapterSchemaConfigurationAsync(incomingViewInformation.AdapterId) : await ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.BaseConnectorId.Value);
                schema = remoteSchema.FromRemoting();
                var remoteTypes = incomingViewInformation.EditMode ? await AdapterClient.GetAdapterSchemaTypesAsync(incomingViewInformation.AdapterId) : await ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.BaseConnectorId.Value);
                // Copied into a dictionary for the view; a duplicate key would throw and end up in
                // the catch below.
                types = remoteTypes.ToDictionary(p => p.Key, p => p.Value);
            }
            catch (Exception e)
            {
                // Any failure in the try block, including a types failure after the schema loaded,
                // replaces the schema with an empty one that carries the error text. The next page
                // then shows the error instead of the post failing.
                schema = new EntitySchemaConfiguration()
                {
                    Errors = new[] { e.Message }
                };
                types = new Dictionary<GroupedNameValueCollectionKey, ValueType>();
            }
            incomingViewInformation.Schema = schema;
            incomingViewInformation.SchemaTypes = types;

            // Only new adapters get a suggested template; edits keep theirs. If any key field is
            // optional, the default template is used. Otherwise each required key becomes
            // DNAttributeType.IsTemplate followed by =[FieldName], joined by +, so required keys
            // Id and Region give two such parts. With no key fields, Any is false and Join yields
            // an empty string.
            if (!incomingViewInformation.EditMode)
                incomingViewInformation.Template = schema.KeyFields.Any(field => field.Required == false) ? TemplateDistinguishedName.DefaultIdBIDTemplate : string.Join("+", schema.KeyFields.Select(field => string.Format("{0}=[{1}]", DNAttributeType.IsTemplate, field.FieldName)));
            // The second step of the flow renders its own view, and the form there posts to
            // ConfigureAdapterSetDN.
            return View("ConfigureAdapterSetDN", incomingViewInformation);
        }

        [HttpPost, ElmerioSiteNode("AdapterConfigureAdapterSetDN", typeof(IdentityBrokerSiteMapResources), "AdapterIndex"), DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.None)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> ConfigureAdapterSetDN(AdapterViewInformation incomingViewInformation)
        {
            // An empty or null template is an error even when binding succeeded; an empty template
            // from the step above ends up here.
            if (string.IsNullOrEmpty(incomingViewInformation.Template))
            {
                ModelState.AddModelError("Template", AdapterResources.ConfigureAdapterSetDNMissingTemplate);
            }
            // On any error the schema and types are reloaded in the same way as in
            // ConfigureAdapter, so the DN view can be shown again with them.
            if (!ModelState.IsValid)
            {
                IEntitySchemaConfiguration schema;
                IDictionary<GroupedNameValueCollectionKey, ValueType> types;
                try
                {
                    // When not in edit mode and no base connector was posted,
                    // BaseConnectorId.Value throws inside the try. The catch then reports it as a
                    // schema error.
                    var remoteSchema = incomingViewInformation.EditMode ? await AdapterClient.GetAdapterSchemaConfigurationAsync(incomingViewInformation.AdapterId) : await ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.BaseConnectorId.Value);
                    schema = remoteSchema.FromRemoting();
                    var remoteTypes = incomingViewInformation.EditMode ? await AdapterClient.GetAdapterSchemaTypesAsync(incomingViewInformation.AdapterId) : await ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.BaseConnectorId.Value);
                    types = remoteTypes.ToDictionary(p => p.Key, p => p.Value);
                }
                catch (Exception e)
                {
                    schema = new EntitySchemaConfiguration()
                    {
                        Errors = new[] { e.Message }
                    };
                    types = new Dictionary<GroupedNameValueCollectionKey, ValueType>();
                }
                incomingViewInformation.Schema = schema;
                incomingViewInformation.SchemaTypes = types;
                return View("ConfigureAdapterSetDN", incomingViewInformation);
            }
            // Built only after validation has passed, from the same posted model that is shown
            // again if a save call fails.
            var configuration = _AdapterViewInformationToBasicRemotingConfigurationAdapter.Value.Transform(incomingViewInformation);
            if (incomingViewInformation.EditMode)
            {
                // In edit mode the adapter is updated first, and the comment is written only if
                // that worked. A non-null return from HandleRemoteException is treated as failure
                // and shows the form again.
                var updateException = await HandleRemoteException(() => AdapterClient.UpdateAdapterAsync(configuration));
                if (updateException != null)
                    return View("ConfigureAdapterSetDN", incomingViewInformation);
                // On edit the comment is always sent, as an empty string when none was given, so
                // an emptied field is sent as empty text.
                var setCommentException = await HandleRemoteException(() => AdapterClient.SetAdapterCommentAsync(configuration.AdapterId, new[] { incomingViewInformation.AdapterComment ?? string.Empty }));
                if (setCommentException != null)
                    return View("ConfigureAdapterSetDN", incomingViewInformation);
            }
            else
            {
                // A new adapter is added with the AdapterId created when AddAdapter showed the
                // form.
                var addException = await HandleRemoteException(() => AdapterClient.AddAdapterAsync(configuration));
                if (addException != null)
                    return View("ConfigureAdapterSetDN", incomingViewInformation);

                // For a new adapter the comment call is skipped when there is no comment to set.
                if (!string.IsNullOrEmpty(incomingViewInformation.AdapterComment))
                {
                    var setCommentException = await HandleRemoteException(() => AdapterClient.SetAdapterCommentAsync(configuration.AdapterId, new[] { incomingViewInformation.AdapterComment }));
                    if (setCommentException != null)
                        return View("ConfigureAdapterSetDN", incomingViewInformation);
                }
            }
            // Both paths end on the details page of the adapter that was just saved.
            return RedirectToAction("AdapterDetails", new { id = incomingViewInformation.AdapterId });
        }

        /// <summary>
        /// Shows the DN template editor for an existing adapter, together with its schema and field
        /// types.
        /// </summary>
        [HttpGet, ElmerioSiteNode("AdapterUpdateDN", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> UpdateDN(Guid id)
        {
            string template;
            IEntitySchemaConfiguration schema;
            IDictionary<GroupedNameValueCollectionKey, ValueType> types;
            try
            {
                var existingTemplate = await AdapterClient.GetAdapterDNTemplateAsync(id);
                // The template arrives as a sequence. Only the first element is used, and it is
                // null when the sequence is empty.
                template = existingTemplate.FirstOrDefault();
                var remoteSchema = await AdapterClient.GetAdapterSchemaConfigurationAsync(id);
                schema = remoteSchema.FromRemoting();
                var remoteTypes = await AdapterClient.GetAdapterSchemaTypesAsync(id);
                types = remoteTypes.ToDictionary(p => p.Key, p => p.Value);
            }
            catch (Exception e)
            {
                // On any failure the page still opens, with an empty template and the error
                // carried in the schema.
                template = string.Empty;
                schema = new EntitySchemaConfiguration()
                {
                    Errors = new[] { e.Message }
                };
                types = new Dictionary<GroupedNameValueCollectionKey, ValueType>();
            }
            var adapterConfigureDnViewInformation = new AdapterConfigureDnViewInformation
            {
                AdapterId = id,
                Template = template,
                Schema = schema,
                SchemaTypes = types,
            };
            return View("UpdateDN", adapterConfigureDnViewInformation);
        }

        [HttpPost, ElmerioSiteNode("AdapterUpdateDNPost", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.None)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> UpdateDN(AdapterConfigureDnViewInformation incomingViewInformation)
        {
            // The same empty-template rule as ConfigureAdapterSetDN.
            if (string.IsNullOrEmpty(incomingViewInformation.Template))
            {
                ModelState.AddModelError("Template", AdapterResources.ConfigureAdapterSetDNMissingTemplate);
            }
            // Here the adapter always exists, so on error the schema and types are reloaded from
            // the adapter alone, with no connector branch.
            if (!ModelState.IsValid)
            {
                IEntitySchemaConfiguration schema;
                IDictionary<GroupedNameValueCollectionKey, ValueType> types;
                try
                {
                    var remoteSchema = await AdapterClient.GetAdapterSchemaConfigurationAsync(incomingViewInformation.AdapterId);
                    schema = remoteSchema.FromRemoting();
                    var remoteTypes = await AdapterClient.GetAdapterSchemaTypesAsync(incomingViewInformation.AdapterId);
                    types = remoteTypes.ToDictionary(p => p.Key, p => p.Value);
                }
                catch (Exception e)
                {
                    schema = new EntitySchemaConfiguration()
                    {
                        Errors = new[] { e.Message }
                    };
                    types = new Dictionary<GroupedNameValueCollectionKey, ValueType>();
                }
                incomingViewInformation.Schema = schema;
                incomingViewInformation.SchemaTypes = types;
                return View("UpdateDN", incomingViewInformation);
            }
            // The template is saved only after validation has passed. A non-null result means the
            // save failed, and the editor is shown again.
            var setDnException = await HandleRemoteException(() => AdapterClient.SetAdapterDNTemplateAsync(incomingViewInformation.AdapterId, new[] { incomingViewInformation.Template }));
            if (setDnException != null)
                return View("UpdateDN", incomingViewInformation);
            return RedirectToAction("AdapterDetails", new { id = incomingViewInformation.AdapterId });
        }

        [HttpGet, ElmerioSiteNode("AdapterCopyAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public ActionResult CopyAdapter(Guid id)
        {
            DisableCacheability();
            // Starts with empty name, container and object class for the user to fill in; only the
            // source adapter id is set.
            return View(new CopyAdapterViewInformation
            {
                Id = id,
                Name = string.Empty,
                ContainerName = string.Empty,
                ObjectClass = string.Empty
            });
        }

        [HttpPost, ElmerioSiteNode("AdapterCopyAdapterPost", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> CopyAdapter(CopyAdapterViewInformation incomingViewInformation)
        {
            // Each value is sent as a one-element array. The result is not inspected, so the index
            // follows whether or not the copy succeeded.
            await HandleRemoteException(() => AdapterClient.CopyLdapAdapterAsync(incomingViewInformation.Id, new[] { incomingViewInformation.Name }, new[] { incomingViewInformation.ContainerName }, new[] { incomingViewInformation.ObjectClass }));
            return _RedirectToIndexAction(null);
        }

        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterPreviewSchemaAfterTransformation", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.AsString)]
        public async Task<ActionResult> PreviewSchemaAfterTransformation(Guid adapterId, Guid transformationId)
        {
            // Turns off caching so the preview always reflects the adapter's current
            // transformations.
            DisableCacheability();
            var schemaConfiguration = await AdapterClient.GetAdapterSchemaAfterTransformationAsync(adapterId, transformationId);
            // The server computes the schema as it stands after the given transformation. The
            // factory builds the same schema model as Transformations, with an empty key list.
            var schemaViewInformation = _EntitySchemaViewInformationFactory.Value.CreateComponent(schemaConfiguration, Enumerable.Empty<GroupedNameValueCollectionKey>());

            return PartialView(schemaViewInformation);
        }

        [HttpGet, ElmerioSiteNode("AdapterChooseTransformation", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.AsString)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> ChooseTransformation(Guid adapterId, Guid siteTransformation, bool front)
        {
            // Starts as the given transformation id and is adjusted below. Whatever value it ends
            // with is passed on as previousTransformationId.
            var previousTransformationId = siteTransformation;
            if (front)
            {
                // With front set and Guid.Empty given, no lookup is made and Guid.Empty is passed
                // on unchanged.
                if (siteTransformation != Guid.Empty)
                {
                    var configurations = await HandleRemoteException(() => AdapterClient.GetTransformationConfigurationsAsync(adapterId), default(ObservableCollection<BasicTransformationInformation>));
                    if (configurations == null)
                        return RedirectToAction("AdapterDetails", "Adapter", new { id = adapterId });
                    var configArray = configurations.ToArray();
                    // Scans the whole list for siteTransformation and takes the entry before it.
                    // For [A, B, C], B gives A and A gives Guid.Empty. An id not in the list
                    // leaves the starting value, and the loop keeps scanning after a match.
                    for (var i = 0; i < configArray.Length; i++)
                    {
                        var configuration = configArray[i];
                        if (configuration.TransformationId != siteTransformation) continue;
                        var targetIndex = i - 1;
                        previousTransformationId = targetIndex < 0 ? Guid.Empty : configArray[targetIndex].TransformationId;
                    }
                }
            }
            else
            {
                // Without front, Guid.Empty becomes the id of the last transformation, or stays
                // Empty when the adapter has none. Any other id is used as given. For [A, B, C]
                // this picks C.
                if (siteTransformation == Guid.Empty)
                {
                    var configurations = await HandleRemoteException(() => AdapterClient.GetTransformationConfigurationsAsync(adapterId), default(ObservableCollection<BasicTransformationInformation>));
                    if (configurations == null)
                        return RedirectToAction("AdapterDetails", "Adapter", new { id = adapterId });
                    var configArray = configurations.ToArray();
                    previousTransformationId = configArray.Any() ? configArray.Last().TransformationId : Guid.Empty;
                }
            }
            // Calls the other action directly instead of redirecting, so the choice view is
            // rendered in this same request.
            return await ChooseTransformationSource(adapterId, previousTransformationId);
        }

        [HttpGet, ElmerioSiteNode("AdapterChooseTransformationSource", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.AsString)]
        [DynamicValueMapping("PreviousTransformationId", "previousTransformationId", DynamicValueMappingType.AsString)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> ChooseTransformationSource(Guid adapterId, Guid previousTransformationId)
        {
            // A failed lookup of the available transformation types gives null and returns the
            // user to the adapter details.
            var transformations = await HandleRemoteException(() => AdapterClient.GetTransformationDescriptionsAsync(), default(ObservableCollection<AdapterEntityTransformationGeneratorDescription>));
            if (transformations == null)
                return RedirectToAction("AdapterDetails", "Adapter", new { id = adapterId });
            return View("ChooseTransformation", new ChooseTransformationViewInformation()
            {
                AdapterId = adapterId,
                AvailableTransformations = transformations,
                PreviousTransformationId = previousTransformationId
            });
        }

        [HttpGet, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public ActionResult AddTransformation(Guid adapterId, Guid previousTransformationId, string type)
        {
            // The controller that handles this transformation type is chosen through
            // MvcApplication.GetTransformationController. Adapter, type, previous id and
            // ReturningViewName are passed on as route values.
            return RedirectToAction("Create", MvcApplication.GetTransformationController(type), new { adapterId, type, previousTransformationId, ReturningViewName = "Extensibility" });
        }

        [HttpGet, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> EditTransformation(Guid adapterId, Guid transformationId)
        {
            // The null fallback means a transformation that cannot be read returns the user to the
            // adapter details instead of an editor.
            var getTransformation = await HandleRemoteException(() => AdapterClient.GetTransformationConfigurationAsync(adapterId, transformationId), null);
            if (getTransformation == null)
                return RedirectToAction("AdapterDetails", "Adapter", new { id = adapterId });
            // The editor controller is chosen from the stored transformation's type, not from
            // anything the request supplies.
            return RedirectToAction("Edit", MvcApplication.GetTransformationController(getTransformation.TransformationType), new { adapterId, transformationId, ReturningViewName = "Extensibility" });
        }

        /// <summary>
        /// Restricted to administrators. It runs the same ClearAdapterAsync call as the bulk Clear
        /// on the index.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterExecuteClearAdapter", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.None)]
        [ElmerioAuthorize(ElmerioRoles.ApplicationAdministrators)]
        public async Task<ActionResult> ExecuteClearAdapter(Guid adapterId)
        {
            await HandleRemoteException(() => AdapterClient.ClearAdapterAsync(adapterId));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// The server builds and adds the transformation; this action only triggers it and returns
        /// to the details page.
        /// </summary>
        [HttpGet, ElmerioSiteNode("AdapterAddLdapCompliantMoveTransformation", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.AsString)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> AddLdapCompliantMoveTransformation(Guid adapterId)
        {
            await HandleRemoteException(() => AdapterClient.AddLdapCompliantMoveTransformationAsync(adapterId));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// Like the action above, the server adds a transformation, here through
        /// AddUniqueFieldNameMoveTransformationAsync.
        /// </summary>
        [HttpGet, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> MakeUniqueRenameTransformation(Guid adapterId)
        {
            await HandleRemoteException(() => AdapterClient.AddUniqueFieldNameMoveTransformationAsync(adapterId));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// Same pattern, calling AddLegalFieldNameMoveTransformationAsync.
        /// </summary>
        [HttpGet, ElmerioNonSiteMapNode, ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> MakeLegalRenameTransformation(Guid adapterId)
        {
            await HandleRemoteException(() => AdapterClient.AddLegalFieldNameMoveTransformationAsync(adapterId));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// Renders the bound model straight back as a partial. Its site-map mapping reads the
        /// adapter id from configuration.ContainingAdapterId.
        /// </summary>
        [HandleErrorPartialView, ElmerioSiteNode("AdapterRenderCreateOrEditTransformationDetailsHidden", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "configuration.ContainingAdapterId", DynamicValueMappingType.AsString)]
        public ActionResult RenderCreateOrEditTransformationDetailsHidden(AddOrUpdateTransformationViewInformation addOrUpdateTransformationViewInformation)
        {
            return PartialView(addOrUpdateTransformationViewInformation);
        }

        [HttpGet, HandleErrorPartialView]
        [ElmerioSiteNode("AdapterTransformations", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "id", DynamicValueMappingType.AsGuid)]
        public async Task<ActionResult> Transformations(Guid id)
        {
            // Each piece starts null or empty, so a failure in either try block still leaves a
            // model the partial can render.
            RemotingEntitySchemaConfiguration schema = null;
            IEnumerable<BasicTransformationInformation> transformations = null;
            Exception schemaCalculationFailure = null;
            var isNotLdapCompliant = false;
            IDictionary<Guid, AdapterEntityTransformationSchemaContribution> contributions = new Dictionary<Guid, AdapterEntityTransformationSchemaContribution>();
            try
            {
                schema = await AdapterClient.GetAdapterSchemaConfigurationAsync(id);
                var contributionsList = await AdapterClient.GetTransformationSchemaContributionsAsync(id);
                // Contributions are keyed by transformation id. A duplicate id would make
                // ToDictionary throw, and that is recorded like any other failure.
                contributions = contributionsList.ToDictionary(pair => pair.TransformationId);
            }
            catch (Exception e)
            {
                // Kept rather than rethrown so the partial can show it as SchemaFailedMessage.
                schemaCalculationFailure = e;
            }
            IEnumerable<string> nonUniqueFieldNames = null, illegalFieldNames = null;
            try
            {
                // The transformations are loaded even if the schema failed, but the compliance and
                // field-name checks run only when a schema was obtained.
                transformations = (await AdapterClient.GetTransformationConfigurationsAsync(id)).ToArray();
                if (schema != null)
                {
                    // Converts the schema's key value names to GroupedNameValueCollectionKey and
                    // checks whether they are LDIF compliant.
                    isNotLdapCompliant = schema.KeyIds.Keys.Select(key => (GroupedNameValueCollectionKey)key.ValueName).IsNotLDIFCompliant();
                    nonUniqueFieldNames = (await AdapterClient.GetNonUniqueFieldNamesAsync(id)).ToArray();
                    illegalFieldNames = (await AdapterClient.GetIllegalFieldNamesAsync(id)).ToArray();
                }
            }
            catch (Exception e)
            {
                // A failure here overwrites any exception from the first block, so only the later
                // one reaches the view.
                schemaCalculationFailure = e;
            }
            // The adapter name, flags and transformation descriptions are read outside both try
            // blocks, so a failure there propagates out of the action rather than becoming
            // SchemaFailedMessage.
            var transformationInformation = new TransformationsViewInformation
            {
                AdapterSchema = schema == null ? null : _EntitySchemaViewInformationFactory.Value.CreateComponent(schema, Enumerable.Empty<GroupedNameValueCollectionKey>()),
                AdapterId = id,
                AdapterName = (await AdapterClient.GetAdapterAsync(id)).AdapterName,
                Enabled = await AdapterClient.GetAdapterEnabledAsync(id),
                Inhibited = await AdapterClient.GetAdapterInhibitedAsync(id),
                Descriptions = (await AdapterClient.GetTransformationDescriptionsAsync()).ToArray(),
                Transformations = transformations,
                Contributions = contributions,
                SchemaFailedMessage = schemaCalculationFailure,
                IsNotLdapCompliant = isNotLdapCompliant,
                NonUniqueAttributes = nonUniqueFieldNames,
                IllegalAttributes = illegalFieldNames
            };
            return PartialView(TransformationsViewName, transformationInformation);
        }

        /// <summary>
        /// id is the transformation and adapterId is its adapter. The client takes them in the
        /// opposite order, adapter first.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterMoveTransformationUp", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.None)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> MoveTransformationUp(Guid id, Guid adapterId)
        {
            await HandleRemoteException(() => AdapterClient.MoveTransformationUpAsync(adapterId, id));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// Mirrors MoveTransformationUp with MoveTransformationDownAsync.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterMoveTransformationDown", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.None)]
        [ElmerioAuthorize(ElmerioRoles.UserWithExtraPermissions)]
        public async Task<ActionResult> MoveTransformationDown(Guid id, Guid adapterId)
        {
            await HandleRemoteException(() => AdapterClient.MoveTransformationDownAsync(adapterId, id));
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// Restricted to administrators. It deletes one transformation of the adapter.
        /// </summary>
        [HttpPost, ElmerioSiteNode("AdapterDeleteTransformation", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "adapterId", DynamicValueMappingType.None)]
        [ElmerioAuthorize(ElmerioRoles.ApplicationAdministrators)]
        public async Task<ActionResult> DeleteTransformation(Guid id, Guid adapterId)
        {
            // Deletes the transformation and then asks whether the adapter has pending changes. On
            // failure the result falls back to false, and DeleteTransformationErrorMessageTemplate
            // is passed as the message template.
            var changesAvailable = await HandleRemoteException(async () =>
            {
                await AdapterClient.DeleteTransformationAsync(adapterId, id);
                return await AdapterClient.ChangesAvailableForAdapterAsync(adapterId);
            }, false, TransformationResources.DeleteTransformationErrorMessageTemplate);
            // The notice is shown only after a successful delete that left the adapter with
            // changes available.
            if (changesAvailable)
                TempData["message"] = TransformationResources.TransformationUpdatedWhereChangesAvailableMessage;
            return RedirectToAction("AdapterDetails", new { id = adapterId });
        }

        /// <summary>
        /// These overrides add only site-map metadata and pass every argument to the base.
        /// partitionId is the adapter id, which is why the mapping names it AdapterId.
        /// </summary>
        [ElmerioSiteNode("AdapterViewEntity", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.AsString)]
        public override Task<ActionResult> ViewEntity(Guid partitionId, Guid entityId, string context, int exploreDepth, Guid parentPartitionId, string extraInformation = null, string parentViewName = null)
        {
            return base.ViewEntity(partitionId, entityId, context, exploreDepth, parentPartitionId, extraInformation, parentViewName);
        }

        [ElmerioSiteNode("AdapterEntityData", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.None)]
        public override Task<string> EntityData(Guid partitionId, string searchContext, bool isAdapterContext, string extraInformation = null, string parentViewName = null)
        {
            // The caller's isAdapterContext is ignored, and true is always passed to the base.
            return base.EntityData(partitionId, searchContext, true, extraInformation, parentViewName);
        }

        [ElmerioSiteNode("AdapterSearchEntities", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails", DynamicTitle = "AdapterSearchEntitiesDynamic"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.AsString)]
        public override Task<ActionResult> SearchEntities(Guid partitionId, int? pageSize, int? pageNumber, string groupColumn, bool? ascending, string searchContext, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            // Passes everything through; the dynamic title registered in the constructor names
            // this search node.
            return base.SearchEntities(partitionId, pageSize, pageNumber, groupColumn, ascending, searchContext, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        [ElmerioSiteNode("AdapterRenderCurrentSearchTerms", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.AsString)]
        public override ActionResult RenderCurrentSearchTerms(Guid partitionId, string searchContext, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            return base.RenderCurrentSearchTerms(partitionId, searchContext, extraInformation, parentViewName, parentViewController, fromAdapter);
        }
        
        [ElmerioSiteNode("AdapterAddEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.AsString)]
        public override Task<ActionResult> AddEntityColumnSearch(Guid partitionId, string columnKey, string searchContext = null, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            return base.AddEntityColumnSearch(partitionId, columnKey, searchContext, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        [ElmerioSiteNode("AdapterUpdateEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.AsString)]
        public override Task<ActionResult> UpdateEntityColumnSearch(Guid partitionId, Guid searchId, string searchTerms, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            return base.UpdateEntityColumnSearch(partitionId, searchId, searchTerms, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        /// The partition id comes from the posted view information, which is why the mapping uses
        /// type None.
        /// </summary>
        [ElmerioSiteNode("AdapterEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.None)]
        public override Task<ActionResult> EntityColumnSearch(EntityColumnSearchViewInformation viewInformation)
        {
            return base.EntityColumnSearch(viewInformation);
        }

        [ElmerioSiteNode("AdapterSubmitRemoveEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.None)]
        public override ActionResult SubmitRemoveEntityColumnSearch(Guid partitionId, Guid searchContainerId, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            return base.SubmitRemoveEntityColumnSearch(partitionId, searchContainerId, extraInformation, parentViewName, parentViewController, fromAdapter);
        }
        [ElmerioSiteNode("AdapterToggleEntitySearchColumn", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails"), DynamicValueMapping("AdapterId", "partitionId", DynamicValueMappingType.None)]
        public override ActionResult ToggleEntitySearchColumn(Guid partitionId, string columnName, string extraInformation = null, string parentViewName = null, string parentViewController = null, bool? fromAdapter = default(bool?))
        {
            return base.ToggleEntitySearchColumn(partitionId, columnName, extraInformation, parentViewName, parentViewController, fromAdapter);
        }

        /// <summary>
        /// Not placed in the site map. It only hands the field-origin lookup used by the entity
        /// view to the base.
        /// </summary>
        [ElmerioNonSiteMapNode]
        public override Task<ActionResult> EntityOrigin(Guid entityId, Guid partitionId, string field, int exploreDepth, Guid parentPartitionId)
        {
            return base.EntityOrigin(entityId, partitionId, field, exploreDepth, parentPartitionId);
        }

        /// <summary>
        /// Not placed in the site map. It returns whatever legend the base controller renders for
        /// the entity tables.
        /// </summary>
        [ElmerioNonSiteMapNode]
        public override ActionResult DataTableLegend()
        {
            return base.DataTableLegend();
        }

        /// <summary>Gets the is adapter context.</summary>
        /// <value>The is adapter context.</value>
        protected override bool IsAdapterContext => true;

        /// <summary>
        /// Gets the context title.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns></returns>
        protected override async Task<string> GetContextTitle(string context, Guid partitionId)
        {
            // Fetches the adapter so that its name can fill the entity search title template.
            var adapter = await AdapterClient.GetAdapterAsync(partitionId);
            return string.Format(AdapterResources.EntitySearchTitleTemplate, adapter.AdapterName);
        }

        /// <summary>Defaults the partition schema contract.</summary>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns></returns>
        protected override async Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> DefaultPartitionSchemaContract(Guid partitionId) => await AdapterPartitionSchemaContract(partitionId);

        /// <summary>Foreigns the partition schema contract.</summary>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns></returns>
        protected override async Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> ForeignPartitionSchemaContract(Guid partitionId) => await ConnectorPartitionSchemaContract(partitionId);

        /// <summary>Defaults the partition schema.</summary>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns></returns>
        protected override async Task<RemotingEntitySchemaConfiguration> DefaultPartitionSchema(Guid partitionId) => await AdapterPartitionSchema(partitionId);

        /// <summary>Foreigns the partition schema.</summary>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns></returns>
        protected override Task<RemotingEntitySchemaConfiguration> ForeignPartitionSchema(Guid partitionId) => ConnectorPartitionSchema(partitionId);

        /// <summary>
        /// Any exception from the LDAP name check counts as invalid, so unusual input is rejected
        /// on the form rather than failing the post.
        /// </summary>
        private bool IsNameLdapValid(string name)
        {
            try
            {
                return !LdapAttributeDescription.IsInvalidLdapAttributeName(name);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private async Task<bool> IsContainerNameUnique(string containerName, Guid adapterId)
        {
            // Blank names are reported as not unique without a remote call.
            if (String.IsNullOrWhiteSpace(containerName))
                return false;
            // A failed remote check falls back to false, which blocks saving in the same way as a
            // real duplicate.
            var unique = await HandleRemoteException(() => AdapterClient.IsContainerNameUniqueAsync(new[] { containerName }, adapterId), false);
            return unique;
        }

        private async Task<bool> IsObjectClassUnique(string objectClass, Guid adapterId)
        {
            // Same rule for object classes: blank input is never unique.
            if (String.IsNullOrWhiteSpace(objectClass)) 
                return false;
            // As with container names, an unreachable server makes the object class count as not
            // unique.
            var unique = await HandleRemoteException(() => AdapterClient.IsObjectClassUniqueAsync(new[] { objectClass }, adapterId), false);
            return unique;
        }


        /// <summary>
        /// Shared by EnableAdapter and DisableAdapter.
        /// </summary>
        private async Task<ActionResult> ToggleEnableState(Guid id, bool state)
        {
            // The toggle's result is not inspected, and the user returns to the details page
            // either way.
            await HandleRemoteException(() => AdapterClient.ToggleAdapterEnabledAsync(id, state));
            return RedirectToAction("AdapterDetails", new { id = id });
        }
    }
}
