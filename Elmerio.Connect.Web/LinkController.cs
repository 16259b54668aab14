/*
 * Serves the MVC pages for links, where each link record carries an AdapterId and a LockerId:
 * listing them, creating and editing them, deleting them and running bulk operations on them.
 * Actions call the remote LinkClient, AdapterClient, LockerClient and LinkStatisticsClient through
 * HandleRemoteException and copy the results into view-information objects, which are rendered as
 * full views or partials. The constructor registers site-map title and description callbacks that
 * read the "LinkId" value, and it copies the mapping-operator dropdown data into readonly fields.
 * Creating a link takes two requests: AddLink generates the Key and default values for the
 * ConfigureLink form, and ConfigureLinkAddLink receives the posted form, stores the link, writes
 * four provisioning flags and redirects to LinkDetails; editing follows the same shape through
 * EditLink and ConfigureLinkEditLink.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Routing;
using ZenmeDor;
using ZenmeDor.DesignPatterns;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public partial class LinkController : PlusControllerBase
    {
        #region Constructors

        /// <summary>
        /// Registers site-map callbacks on the static generic ElmerioSiteMapProvider type each time
        /// a LinkController is constructed, then caches the mapping-operator dropdown data for this
        /// instance.
        /// </summary>
        public LinkController()
        {
            // Supplies the title for the "LinkDetailsDynamic" node. It reads the value stored
            // under ExtraInformationLinkId ("LinkId"), parses it with Guid.Parse, which throws
            // FormatException for a non-Guid string, and blocks on .Result until the remote link
            // lookup returns its DisplayName.
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval("LinkDetailsDynamic", (node, attribute, context, values, data, postedData, stringData) =>
            {
                string linkId = values[ExtraInformationLinkId].ToString();
                return LinkClient.GetLinkInformationAsync(Guid.Parse(linkId)).Result.DisplayName;
            });

            // Builds the "UpdateMappingsDynamic" description. It makes three blocking remote calls
            // in sequence, because the adapter and locker lookups need the AdapterId and LockerId
            // taken from the link fetched first.
            ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddDescriptionRetrieval("UpdateMappingsDynamic", (node, attribute, context, values, data, postedData, stringData) =>
            {
                string linkId = values[ExtraInformationLinkId].ToString();
                LinkRemotingInformation currentAgreement = LinkClient.GetLinkInformationAsync(Guid.Parse(linkId)).Result;
                AdapterRemotingConfigurationInformation currentAdapter = AdapterClient.GetAdapterAsync(currentAgreement.AdapterId).Result;
                LockerRemotingInformation currentLocker = LockerClient.GetLockerConfigurationAsync(currentAgreement.LockerId).Result;

                // A missing adapter falls back to AdapterMissingText through the null-conditional.
                // The locker is guarded the same way, so a missing locker or a null DisplayName
                // falls back to LockerMissingText.
                return string.Format(LinkResources.AddMappingWithInformation,
                    currentAdapter?.AdapterName ?? LinkResources.AdapterMissingText,
                    currentLocker?.DisplayName ?? LinkResources.LockerMissingText);
            });

            // The dropdown component is built from MappingOperatorType.Modify once per controller
            // instance. Its five outputs are copied into readonly fields, so they can only be
            // assigned here in the constructor.
            SelectDropdownComponent mappingOperatorComponent = MappingStringFactoryExtensions.EnumToSelectDropdownComponent(MappingOperatorType.Modify);
            _MappingOperatorTypeDictionary = mappingOperatorComponent.EnumDictionary;
            _RealArrayString = mappingOperatorComponent.RealArrayString;
            _DisplayArrayString = mappingOperatorComponent.DisplayArrayString;
            _PrettyDisplayArrayString = mappingOperatorComponent.PrettyDisplayArrayString;
            _RealArrayStringDefaultIndex = mappingOperatorComponent.RealArrayStringDefaultIndex;
        }

        #endregion Constructors

        #region Actions

        [HttpGet]
        [ElmerioSiteNode("LinksIndex", typeof(LinkSiteMapResources), "HomeIndex", Area = "Extensibility")]
        public async Task<ActionResult> LinksIndex()
        {
            DisableCacheability();

            // Links are awaited before the test-mode query, so the two remote calls run one after
            // the other rather than concurrently.
            LinksIndexViewInformation viewInfo = new LinksIndexViewInformation
            {
                Links = await GetAllLinkViewInformations()
            };

            // The second argument to HandleRemoteException, false here, is the default of the
            // call's result type.
            viewInfo.TestModeEnabled = await HandleRemoteException(() => LinkClient.TestModeEnabledAsync(), false);

            return View(viewInfo);
        }

        [HttpGet]
        [ElmerioNonSiteMapNode]
        public ActionResult LinksFunctions(bool isScripted, bool testModeEnabled, Guid? groupId)
        {
            DisableCacheability();

            LinksFunctionsViewInformation viewInfo = new LinksFunctionsViewInformation
            {
                IsScripted = isScripted,
                TestModeEnabled = testModeEnabled,
                SelectedGroup = groupId
            };

            return PartialView(viewInfo);
        }

        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task LinkIndexOperations(IEnumerable<Guid> links, string function)
        {
            // The function string must match a case label exactly, including case and spaces. Any
            // other value, or a null one, falls through every case, so no remote call is made and
            // the POST simply completes.
            switch (function)
            {
                // The two test-mode cases take one global call each and ignore the links list.
                // Every other case works on the selected ids.
                case "Enable Test Mode":
                    await HandleRemoteException(() => LinkClient.ToggleTestModeAsync(true));
                    break;

                case "Disable Test Mode":
                    await HandleRemoteException(() => LinkClient.ToggleTestModeAsync(false));
                    break;

                case "Delete":
                    // Select yields one DeleteLinkAsync task per id, and WhenAllComplete combines
                    // them into the single task that is awaited. An empty links sequence therefore
                    // issues no calls. The Enable, Disable, synchronization and clear-changes
                    // cases below follow the same per-id pattern.
                    await HandleRemoteException(() => links.Select(id => LinkClient.DeleteLinkAsync(id)).WhenAllComplete());
                    break;

                case "Enable":
                    await HandleRemoteException(() => links.Select(id => LinkClient.ToggleLinkEnabledAsync(id, true)).WhenAllComplete());
                    break;

                case "Disable":
                    await HandleRemoteException(() => links.Select(id => LinkClient.ToggleLinkEnabledAsync(id, false)).WhenAllComplete());
                    break;

                case "Run Baseline Synchronization":
                    await HandleRemoteException(() => links.Select(id => LinkClient.LinkBaselineSynchronizeAsync(id)).WhenAllComplete());
                    break;

                case "Run Changes Synchronization":
                    await HandleRemoteException(() => links.Select(id => LinkClient.LinkChangesSynchronizeAsync(id)).WhenAllComplete());
                    break;

                case "Clear Sync Changes":
                    await HandleRemoteException(() => links.Select(id => LinkClient.ClearPendingSynchronizeChangesAsync(id)).WhenAllComplete());
                    break;
            }
        }

        [HttpPost]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> Delete(Guid id)
        {
            // The redirect to LinksIndex happens after this awaited call returns, whatever the
            // remote call reported.
            await HandleRemoteException(() => LinkClient.DeleteLinkAsync(id));

            return RedirectToAction("LinksIndex");
        }

        [HttpGet]
        [ElmerioSiteNode("AddLink", typeof(LinkSiteMapResources), "LinksIndex", Area = "Extensibility")]
        public async Task<ActionResult> AddLink()
        {
            DisableCacheability();

            // An empty ObservableCollection is passed as the adapters default, so ToArray always
            // has a collection to work on.
            AdapterRemotingConfigurationInformation[] availableAdapters = (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new ObservableCollection<AdapterRemotingConfigurationInformation>())).ToArray();
            LockerViewInformation[] availableLockers = await GetAllLockerViewInformations();

            // A link needs at least one adapter and one locker to choose from. When either list is
            // empty, the user is sent back to LinksIndex with a TempData message instead of being
            // shown the form. Adapters are checked first, so when both lists are empty only the
            // adapter message appears.
            if (!availableAdapters.Any())
            {
                TempData["message"] = LinkResources.NoAdaptersAvailableMessage;
                return RedirectToAction("LinksIndex");
            }

            if (!availableLockers.Any())
            {
                TempData["message"] = LinkResources.NoLockersAvailableMessage;
                return RedirectToAction("LinksIndex");
            }

            // New Link, just prepopulate the ViewModel with Key and DisplayName used for validation
            LinkViewInformation viewInformation = new LinkViewInformation
            {
                EditMode = false,
                AvailableAdapters = availableAdapters,
                AvailableLockers = availableLockers,
                Key = Guid.NewGuid(),
                DisplayName = string.Empty,
                BaselineRepeatLimit = 10,
                IsIncomingProvisionOnSourceCreate = false,
                IsIncomingProvisionOnSourceDelete = false,
                IsOutgoingProvisionOnSourceCreate = false,
                IsOutgoingProvisionOnSourceDelete = false,
                JoinExecutorName = "Elmerio.JoinExecutor.ConnectionAware"
            };

            // The Key generated above travels with the form. ConfigureLinkAddLink later uses it as
            // the new link's id and as the linkId for its redirect. BaselineRepeatLimit starts at
            // 10, and all four provisioning flags start as false.
            return View("ConfigureLink", viewInformation);
        }

        [HttpGet]
        [ElmerioSiteNode("EditLink", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping(ExtraInformationLinkId, "id", DynamicValueMappingType.SpecificExtraInformation)]
        public async Task<ActionResult> EditLink(Guid id)
        {
            DisableCacheability();

            // Provisioning defaults to ProvisioningRemotingInformation.EmptyConfiguration. The
            // null-conditional chains below also turn a null Inbound or Outbound section into
            // false.
            ProvisioningRemotingInformation provisioningInfo = await HandleRemoteException(async () => await LinkClient.GetProvisioningInformationAsync(id), ProvisioningRemotingInformation.EmptyConfiguration);
            // The default here is an empty LinkRemotingInformation, so ToView still yields a model
            // when the lookup gives no result. EditMode is then set to true, which is the only
            // flag that separates this form from the AddLink one rendered with the same
            // "ConfigureLink" view.
            LinkViewInformation viewInformation = (await HandleRemoteException(() => LinkClient.GetLinkInformationAsync(id), new LinkRemotingInformation())).ToView();
            viewInformation.EditMode = true;
            viewInformation.AvailableAdapters = (await HandleRemoteException(() => AdapterClient.GetAllAdaptersAsync(), new ObservableCollection<AdapterRemotingConfigurationInformation>())).ToArray();
            viewInformation.AvailableLockers = await GetAllLockerViewInformations();
            viewInformation.IsIncomingProvisionOnSourceCreate = provisioningInfo?.Inbound?.ProvisionOnSourceCreate ?? false;
            viewInformation.IsIncomingProvisionOnSourceDelete = provisioningInfo?.Inbound?.DeprovisionOnSourceDelete ?? false;
            viewInformation.IsOutgoingProvisionOnSourceCreate = provisioningInfo?.Outbound?.ProvisionOnSourceCreate ?? false;
            viewInformation.IsOutgoingProvisionOnSourceDelete = provisioningInfo?.Outbound?.DeprovisionOnSourceDelete ?? false;

            return View("ConfigureLink", viewInformation);
        }

        [HttpPost]
        [ElmerioSiteNode("ConfigureLinkAddLink", typeof(LinkSiteMapResources), "LinksIndex", Area = "Extensibility")]
        public async Task<ActionResult> ConfigureLinkAddLink(LinkViewInformation inputLinkViewInformation)
        {
            // On invalid input, the adapter and locker lists are loaded again before the same
            // ConfigureLink view is returned. This way the redisplayed form has its selection
            // options again, and nothing is sent to the remote service.
            if (!ModelState.IsValid)
            {
                inputLinkViewInformation.AvailableAdapters = await GetAllAdapters();
                inputLinkViewInformation.AvailableLockers = await GetAllLockerViewInformations();

                return View("ConfigureLink", inputLinkViewInformation);
            }

            // The new link is stored with the two boolean arguments set to false. These are the
            // positions where ConfigureLinkEditLink passes Enabled and QueueMissed, so a new link
            // starts with both false. Each call here is awaited before the next, so the link
            // exists under its Key before its provisioning flags are written.
            await HandleRemoteException(() => LinkClient.AddLinkAsync(new LinkRemotingInformation(inputLinkViewInformation.Key, inputLinkViewInformation.DisplayName, inputLinkViewInformation.AdapterId, inputLinkViewInformation.LockerId, inputLinkViewInformation.BaselineRepeatLimit, false, false, inputLinkViewInformation.JoinExecutorName)));
            // The two booleans pick which flag is set: the first is true for incoming and false
            // for outgoing, and the second is true for source create and false for source delete.
            // For example, (Key, false, true, …) writes IsOutgoingProvisionOnSourceCreate.
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, true, true, inputLinkViewInformation.IsIncomingProvisionOnSourceCreate));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, true, false, inputLinkViewInformation.IsIncomingProvisionOnSourceDelete));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, false, true, inputLinkViewInformation.IsOutgoingProvisionOnSourceCreate));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, false, false, inputLinkViewInformation.IsOutgoingProvisionOnSourceDelete));

            return RedirectToAction("LinkDetails", new { linkId = inputLinkViewInformation.Key });
        }

        [HttpPost]
        [ElmerioSiteNode("ConfigureLinkEditLink", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping("LinkId", "Key", DynamicValueMappingType.Binding)]
        public async Task<ActionResult> ConfigureLinkEditLink(LinkViewInformation inputLinkViewInformation)
        {
            if (!ModelState.IsValid)
            {
                // Something was invalid, repopulate with available adapters and lockers and return this to the user
                inputLinkViewInformation.AvailableAdapters = await GetAllAdapters();
                inputLinkViewInformation.AvailableLockers = await GetAllLockerViewInformations();

                return View("ConfigureLink", inputLinkViewInformation);
            }

            // Unlike the add path, Enabled and QueueMissed come from the posted model here. The
            // same four SetProvisioningStatusAsync calls then rewrite every flag, whether or not
            // it changed.
            await HandleRemoteException(() => LinkClient.UpdateLinkAsync(new LinkRemotingInformation(inputLinkViewInformation.Key, inputLinkViewInformation.DisplayName, inputLinkViewInformation.AdapterId, inputLinkViewInformation.LockerId, inputLinkViewInformation.BaselineRepeatLimit, inputLinkViewInformation.Enabled, inputLinkViewInformation.QueueMissed, inputLinkViewInformation.JoinExecutorName)));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, true, true, inputLinkViewInformation.IsIncomingProvisionOnSourceCreate));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, true, false, inputLinkViewInformation.IsIncomingProvisionOnSourceDelete));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, false, true, inputLinkViewInformation.IsOutgoingProvisionOnSourceCreate));
            await HandleRemoteException(() => LinkClient.SetProvisioningStatusAsync(inputLinkViewInformation.Key, false, false, inputLinkViewInformation.IsOutgoingProvisionOnSourceDelete));

            return RedirectToAction("LinkDetails", new { linkId = inputLinkViewInformation.Key });
        }

        [HttpGet]
        [ElmerioSiteNode("LinkStatistics", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping(ExtraInformationLinkId, "linkId", DynamicValueMappingType.SpecificExtraInformation)]
        public async Task<ActionResult> LinkStatistics(Guid id, bool isInline)
        {
            DisableCacheability();

            // If the statistics call gives no result, a new LinkStatistics(id) is used as the
            // default. Its pending counts then fill the partial.
            ILinkStatistics linkStatistics = await HandleRemoteException(() => LinkStatisticsClient.GetLinkStatisticsAsync(id), new LinkStatistics(id));

            LinkStatisticsViewInformation viewInfo = new LinkStatisticsViewInformation
            {
                LinkId = id,
                PendingIncomingSyncChangesCount = linkStatistics.PendingIncomingSyncChangesCount,
                PendingOutgoingSyncChangesCount = linkStatistics.PendingOutgoingSyncChangesCount,
                IsInline = isInline
            };

            return PartialView(viewInfo);
        }

        [HttpGet]
        [ElmerioNonSiteMapNode]
        [DynamicValueMapping(ExtraInformationLinkId, "linkId", DynamicValueMappingType.SpecificExtraInformation)]
        public async Task<ActionResult> LinkStatisticsLastRun(Guid linkId, bool linkEnabled)
        {
            DisableCacheability();

            // Uses the same statistics default as LinkStatistics, but passes the whole statistics
            // object to the view rather than only the two counts.
            ILinkStatistics linkStatistics = await HandleRemoteException(() => LinkStatisticsClient.GetLinkStatisticsAsync(linkId), new LinkStatistics(linkId));

            LinkStatisticsLastRunViewInformation viewInfo = new LinkStatisticsLastRunViewInformation
            {
                LinkId = linkId,
                LinkEnabled = linkEnabled,
                LinkStatistics = linkStatistics
            };

            return PartialView(viewInfo);
        }

        [HttpGet]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> Links()
        {
            DisableCacheability();

            LinksViewInformation viewInfo = new LinksViewInformation
            {
                Links = await GetAllLinkViewInformations()
            };

            return PartialView(viewInfo);
        }

        [HttpGet]
        [ElmerioNonSiteMapNode]
        public async Task<ActionResult> LinkDetailsFunctions(bool isScripted, Guid linkId)
        {
            DisableCacheability();

            // IsEnabled is read live from the link record, with false as the default.
            // DeleteJoinsFromAdapter is the constant false declared below.
            LinkDetailsFunctionsViewInformation viewInfo = new LinkDetailsFunctionsViewInformation
            {
                IsEnabled = await HandleRemoteException(async () => (await LinkClient.GetLinkInformationAsync(linkId)).Enabled, false),
                IsScripted = isScripted,
                LinkId = linkId,
                DeleteJoinsFromAdapter = DeleteJoinsFromAdapter
            };

            return PartialView(viewInfo);
        }

        [HttpGet]
        [ElmerioSiteNode("AddManualJoins", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping(ExtraInformationLinkId, "linkId", DynamicValueMappingType.Route)]
        public async Task<ActionResult> AddManualJoins(Guid linkId, int? lockerPageSize, int? lockerPageNumber, string lockerGroupColumn, bool? lockerAscending, int? adapterPageSize, int? adapterPageNumber, string adapterGroupColumn, bool? adapterAscending)
        {
            // Passes true in the position where DeleteJoins forwards its fromAdapter parameter.
            // Both actions share AddOrDeleteManualJoins and differ only in the view name and this
            // flag. The locker and adapter paging and sorting values are forwarded unchanged.
            return await AddOrDeleteManualJoins(linkId, AddManualJoinsViewName, true, lockerPageSize, lockerPageNumber, lockerGroupColumn, lockerAscending, adapterPageSize, adapterPageNumber, adapterGroupColumn, adapterAscending);
        }

        [HttpGet]
        [ElmerioSiteNode("DeleteJoins", typeof(LinkSiteMapResources), "LinkDetails", Area = "Extensibility")]
        [DynamicValueMapping(ExtraInformationLinkId, "linkId", DynamicValueMappingType.Route)]
        public async Task<ActionResult> DeleteJoins(Guid linkId, bool fromAdapter, int? lockerPageSize, int? lockerPageNumber, string lockerGroupColumn, bool? lockerAscending, int? adapterPageSize, int? adapterPageNumber, string adapterGroupColumn, bool? adapterAscending)
        {
            return await AddOrDeleteManualJoins(linkId, DeleteJoinsViewName, fromAdapter, lockerPageSize, lockerPageNumber, lockerGroupColumn, lockerAscending, adapterPageSize, adapterPageNumber, adapterGroupColumn, adapterAscending);
        }

        #endregion Actions

        #region Fields

        /// <summary>
        /// This key connects the DynamicValueMapping attributes above to the constructor's site-map
        /// callbacks, which read values["LinkId"]. Renaming it on one side alone would break those
        /// lookups.
        /// </summary>
        public const string ExtraInformationLinkId = "LinkId";
        public const string ExtraInformationParentViewName = "ParentViewName";
        public const string AddManualJoinsViewName = "AddManualJoins";
        public const string DeleteJoinsViewName = "DeleteJoins";
        public const string LinkControllerName = "Link";
        public const bool DeleteJoinsFromAdapter = false;
        /// <summary>
        /// Each Lazy builds its adapter on the first access to Value. Since these are instance
        /// fields, each controller instance gets its own adapter.
        /// </summary>
        private readonly Lazy<CreateScheduleViewTwoWayAdapter<CreateSynchronizationScheduleViewInformation>> _CreateTimingToWayAdapter = new Lazy<CreateScheduleViewTwoWayAdapter<CreateSynchronizationScheduleViewInformation>>(() => new CreateScheduleViewTwoWayAdapter<CreateSynchronizationScheduleViewInformation>());
        private readonly Lazy<ScheduleTimingInformationTwoWayAdapter> _RemotingTimingAdapter = new Lazy<ScheduleTimingInformationTwoWayAdapter>(() => new ScheduleTimingInformationTwoWayAdapter());
        private readonly Lazy<ScheduleTimingInformationToDisplayAdapter> _TimingDisplayAdapter = new Lazy<ScheduleTimingInformationToDisplayAdapter>(() => new ScheduleTimingInformationToDisplayAdapter());

        /// <summary>
        /// Filter writes are keyed by (isNew, filter type): true adds a filter, false updates one.
        /// Each returns the task of its remote call, which the caller awaits.
        /// </summary>
        private readonly IDictionary<Tuple<bool, FilterViewInformationType>, Func<Guid, FilterRemotingInformation, Task>> _AddOrUpdateFilterMethods =
            new Dictionary<Tuple<bool, FilterViewInformationType>, Func<Guid, FilterRemotingInformation, Task>>()
            {
                { new Tuple<bool, FilterViewInformationType>(true, FilterViewInformationType.LinkDetailsViewIncomingFilter), async (id, info) => await LinkClient.AddIncomingFilterAsync(id, info) },
                { new Tuple<bool, FilterViewInformationType>(false, FilterViewInformationType.LinkDetailsViewIncomingFilter), async (id, info) => await LinkClient.UpdateIncomingFilterAsync(id, info) },
                { new Tuple<bool, FilterViewInformationType>(true, FilterViewInformationType.LinkDetailsViewOutgoingFilter), async (id, info) => await LinkClient.AddOutgoingFilterAsync(id, info) },
                { new Tuple<bool, FilterViewInformationType>(false, FilterViewInformationType.LinkDetailsViewOutgoingFilter), async (id, info) => await LinkClient.UpdateOutgoingFilterAsync(id, info) }
            };

        /// <summary>
        /// These fields are assigned only in the constructor, from the dropdown component built for
        /// MappingOperatorType.Modify.
        /// </summary>
        private readonly IDictionary<string, string> _MappingOperatorTypeDictionary;
        private readonly string _RealArrayString;
        private readonly string _DisplayArrayString;
        private readonly string _PrettyDisplayArrayString;
        private readonly int _RealArrayStringDefaultIndex;
        /// <summary>
        /// Constants with the values 1 and 3; Min does not exceed Max.
        /// </summary>
        private const int SyncFailDisplayMin = 1;
        private const int SyncFailDisplayMax = 3;
        /// <summary>
        /// The factory and its sorting-information factory are built lazily, on the first access to
        /// Value.
        /// </summary>
        private readonly Lazy<DataTablesInformationFactory> _DataTablesInformationFactory = new Lazy<DataTablesInformationFactory>(() => new DataTablesInformationFactory(new DataTablesSortingInformationFactory()));

        #endregion Fields
    }
}
