/*
 * Serves the MVC pages that list connectors and administer them: bulk and single imports,
 * clearing, enabling, copying, schema rows with their validators, and polling and get-all-entities
 * schedules. Every action reaches remote services through the inherited ConnectorClient,
 * ConnectorGroupClient, ConnectorStatisticsClient and IdentityBrokerClient, and most
 * state-changing actions end by redirecting to the connector details page or the index. Editing a
 * schema row takes two steps. First, a validator name is sent through a name-keyed table to a
 * private method that builds the matching form model. Then the posted form returns to a typed
 * public action that adapts it into a row configuration and saves it. Timing forms become
 * ScheduleTimingInformation through the static Convert overloads on submit and are rebuilt from
 * stored timings by a two-way adapter on edit, while helper objects sit in Lazy fields so each is
 * built on first use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Routing;
using Newtonsoft.Json;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions.SiteMap;
using Elmerio.Connect.Web.Models.Connector;
using Elmerio.Connect.Web.Transformations;
using ZenmeDor;
using ZenmeDor.Scheduling.Timing;
using ZenmeDor.Web;
using ZenmeDor.ValueAdapter.Interfaces;
using ZenmeDor.Web.SiteMap;
using Elmerio.Product.IdentityBroker;
using Elmerio.IdentityBroker.ChangeTracking.Engine.Interfaces;
using ZenmeDor.Value;
using ZenmeDor.Scheduling.Schedule.Interfaces;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// The class-level attribute sets Viewer as the role for every action. Actions that change state
  /// add their own ElmerioAuthorize for Customer or Administrator, and an action with no attribute
  /// of its own has only this one applied.
  /// </summary>
  [ElmerioAuthorize(ElmerioRoles.Viewer)]
  public class ConnectorController : IdentityBrokerEntitySearchController
  {
    #region Fields

    /// <summary>
    /// Maps a validator name to the private overload that builds its editing form. It is filled in
    /// the constructor and read only by CreateOrEditConnectorSchemaRow, which falls back to
    /// DefaultEntitySchemaValidator for any name not present.
    /// </summary>
    private readonly Lazy<IDictionary<string, Func<ChooseValidatorViewInformation, Task<ActionResult>>>> _EntitySchemaValidatorResponses;

    /// <summary>
    /// Not readonly because it is assigned in Initialize rather than in the constructor. It stays
    /// null until Initialize runs, so Connectors and ConnectorDetails depend on Initialize having
    /// been called first.
    /// </summary>
    private Lazy<IPlugInFactory<Task<ConnectorViewInformation>, BasicConnectorInformation>> _ConnectorViewInformationFactory;

    private readonly Lazy<CreateScheduleTimingToViewInformationTwoWayAdapter<CreateConnectorScheduleViewInformation>> _ScheduleTimingInformationToViewInformationAdapter;

    /// <summary>
    /// Turns stored schedule timings into display rows for DisplayPollingTimings and
    /// DisplayGetAllTimings.
    /// </summary>
    private readonly Lazy<ScheduleTimingInformationToDisplayAdapter> _ScheduleTimingInformationToDisplayAdapter;

    /// <summary>
    /// Builds the edit-form model for a string field from a stored row. Like the other five
    /// generators below, it receives the shared field-definition lookup created in the constructor.
    /// </summary>
    private readonly Lazy<SchemaFieldDefinitionValidatorGeneratorBase<MaxLengthSchemaFieldDefinitionInformation>> _MaxLengthGenerator;

    /// <summary>
    /// Generator for the core validator names (boolean, byte, binary, dn, guid), used only when an
    /// existing row is edited.
    /// </summary>
    private readonly Lazy<SchemaFieldDefinitionValidatorGeneratorBase<SchemaFieldDefinitionInformation>> _CoreInformationGenerator;

    /// <summary>
    /// Generator for date rows, used only in edit mode by the private
    /// DateRangeEntitySchemaValidator.
    /// </summary>
    private readonly Lazy<SchemaFieldDefinitionValidatorGeneratorBase<DateSchemaFieldDefinitionInformation>> _DateRangeGenerator;

    /// <summary>
    /// Generator for the numeric rows that RangeEntitySchemaValidator handles in edit mode.
    /// </summary>
    private readonly Lazy<SchemaFieldDefinitionValidatorGeneratorBase<RangedSchemaFieldDefinitionInformation>> _RangedGenerator;

    /// <summary>
    /// Generator for time rows; new time rows are instead built with zero minimum and maximum.
    /// </summary>
    private readonly Lazy<SchemaFieldDefinitionValidatorGeneratorBase<TimeSchemaFieldDefinitionInformation>> _TimeRangedGenerator;

    /// <summary>
    /// Generator for timestamp rows, used only when editing.
    /// </summary>
    private readonly Lazy<SchemaFieldDefinitionValidatorGeneratorBase<TimestampSchemaFieldDefinitionInformation>> _TimestampRangedGenerator;

    /// <summary>
    /// Converts a posted core form back into a row configuration. The public
    /// DefaultEntitySchemaValidator uses it too and then overwrites the ValidatorInformation it
    /// produced.
    /// </summary>
    private readonly Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, SchemaFieldDefinitionInformation>>
      _StandardValidatorSchemaFieldDefinitionAdapter;

    /// <summary>
    /// Converts a posted numeric range form into a row configuration before
    /// UpdateEntitySchemaRowDefinition saves it.
    /// </summary>
    private readonly Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, RangedSchemaFieldDefinitionInformation>>
      _RangedValidatorSchemaFieldDefinitionAdapter;

    /// <summary>
    /// Converts a posted date form into a row configuration.
    /// </summary>
    private readonly Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, DateSchemaFieldDefinitionInformation>>
      _DateRangedValidatorSchemaFieldDefinitionAdapter;

    /// <summary>
    /// Converts a posted time form into a row configuration.
    /// </summary>
    private readonly Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, TimeSchemaFieldDefinitionInformation>>
      _TimeValidatorSchemaFieldDefinitionAdapter;

    /// <summary>
    /// Converts a posted timestamp form into a row configuration.
    /// </summary>
    private readonly Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, TimestampSchemaFieldDefinitionInformation>>
     _TimestampValidatorSchemaFieldDefinitionAdapter;

    /// <summary>
    /// Converts a posted string max-length form into a row configuration.
    /// </summary>
    private readonly Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, MaxLengthSchemaFieldDefinitionInformation>>
      _MaxLengthValidatorSchemaFieldDefinitionAdapter;

    /// <summary>
    /// Rebuilds the timing form model from a stored ScheduleTimingInformation when an existing
    /// timing is edited. The reverse direction, form to timing, is done by the static Convert
    /// overloads.
    /// </summary>
    private readonly Lazy<CreateScheduleViewTwoWayAdapter<CreateConnectorScheduleViewInformation>> _CreateTimingTwoWayAdapter;

    /// <summary>
    /// Like _ConnectorViewInformationFactory, this is assigned in Initialize and is null before it.
    /// It builds the schema view models for MinimumConnectorDetails and ConnectorSchema.
    /// </summary>
    private Lazy<EntitySchemaViewInformationFactory> _EntitySchemaViewInformationFactory;

    /// <summary>
    /// Shared redirect so every action that returns to the connector list builds it the same way.
    /// </summary>
    private readonly Func<ActionResult> _RedirectToIndexAction;

    /// <summary>
    /// The anonymous object's property name connectorId becomes the route value that the
    /// ConnectorDetails action binds.
    /// </summary>
    private readonly Func<Guid, ActionResult> _RedirectToDetailsAction;

    /// <summary>
    /// Route value name under which the site map's dynamic title callback and every
    /// DynamicValueMapping attribute in this controller carry the connector id.
    /// </summary>
    private const string DynamicConnectorIdKey = "ConnectorId";

    /// <summary>
    /// Initial interval on a new timing form: three minutes, which Convert later stores as
    /// 1,800,000,000 ticks.
    /// </summary>
    private static readonly TimeSpan DefaultRecurringTiming = TimeSpan.FromMinutes(3);

    #endregion

    #region Overrides and Initializations

    /// <summary>
    /// Creates the two factories that read ConnectorClient. Each is given a lambda rather than the
    /// client itself, so the client is read whenever a factory needs it, not when the factory is
    /// built.
    /// </summary>
    public override void Initialize()
    {
      base.Initialize();

      _ConnectorViewInformationFactory =
        new Lazy<IPlugInFactory<Task<ConnectorViewInformation>, BasicConnectorInformation>>(
          () => new ConnectorViewCoreInformationFactory(() => ConnectorClient));

      _EntitySchemaViewInformationFactory = new Lazy<EntitySchemaViewInformationFactory>(() => new EntitySchemaViewInformationFactory(() => ConnectorClient));
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Wires up every Lazy helper, the validator dispatch table and the redirect delegates. Remote
    /// calls here sit inside lambdas, so none of them runs during construction.
    /// </summary>
    public ConnectorController()
    {
      {
        // The method group names resolve to the private overloads that take
        // ChooseValidatorViewInformation, because only those match the delegate type; the public
        // actions with the same names take typed form models. The dictionary uses the default
        // case-sensitive ordinal comparer, so for example "int" reaches RangeEntitySchemaValidator
        // while "Int" falls to the default validator.
        _EntitySchemaValidatorResponses = new Lazy<IDictionary<string, Func<ChooseValidatorViewInformation, Task<ActionResult>>>>(() =>
          new Dictionary<string, Func<ChooseValidatorViewInformation, Task<ActionResult>>>
          {
             { "boolean", CoreEntitySchemaValidator }, { "byte", CoreEntitySchemaValidator }, { "binary", CoreEntitySchemaValidator },
             { "dn", CoreEntitySchemaValidator }, {"guid", CoreEntitySchemaValidator},
             { "time", TimeEntitySchemaValidator }, { "timestamp", TimestampEntitySchemaValidator }, { "date", DateRangeEntitySchemaValidator },
             { "decimal", RangeEntitySchemaValidator }, { "int", RangeEntitySchemaValidator }, { "long", RangeEntitySchemaValidator },
             { "double", RangeEntitySchemaValidator }, { "single", RangeEntitySchemaValidator }, { "short", RangeEntitySchemaValidator },
             { "string", MaxLengthEntitySchemaValidator }
          });

        _ScheduleTimingInformationToDisplayAdapter = new Lazy<ScheduleTimingInformationToDisplayAdapter>(() => new ScheduleTimingInformationToDisplayAdapter());

        _ScheduleTimingInformationToViewInformationAdapter = new Lazy<CreateScheduleTimingToViewInformationTwoWayAdapter<CreateConnectorScheduleViewInformation>>(
          () => new CreateScheduleTimingToViewInformationTwoWayAdapter<CreateConnectorScheduleViewInformation>());

        // One lookup function shared by all six generators. Each call waits synchronously for the
        // available field definitions and keys them by Name, and ToDictionary throws if two
        // definitions share a name.
        Func<IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription>> factories = () => ConnectorClient.AvailableConnectorFieldDefinitionsAsync().Result.ToDictionary(pair => pair.Name); 

        // Each generator is created on first access to its Lazy value and reuses the shared lookup
        // from then on.
        _MaxLengthGenerator = new Lazy<SchemaFieldDefinitionValidatorGeneratorBase<MaxLengthSchemaFieldDefinitionInformation>>(() => new MaxLengthSchemaFieldDefinitionValidatorGenerator(factories));
        _CoreInformationGenerator = new Lazy<SchemaFieldDefinitionValidatorGeneratorBase<SchemaFieldDefinitionInformation>>(() => new CoreSchemaFieldDefinitionValidatorGenerator(factories));
        _RangedGenerator = new Lazy<SchemaFieldDefinitionValidatorGeneratorBase<RangedSchemaFieldDefinitionInformation>>(() => new RangedSchemaFieldDefinitionValidatorGenerator(factories));
        _TimeRangedGenerator = new Lazy<SchemaFieldDefinitionValidatorGeneratorBase<TimeSchemaFieldDefinitionInformation>>(() => new TimeSchemaFieldDefinitionValidatorGenerator(factories));
        _TimestampRangedGenerator = new Lazy<SchemaFieldDefinitionValidatorGeneratorBase<TimestampSchemaFieldDefinitionInformation>>(() => new TimestampSchemaFieldDefinitionValidatorGenerator(factories));
        _DateRangeGenerator = new Lazy<SchemaFieldDefinitionValidatorGeneratorBase<DateSchemaFieldDefinitionInformation>>(() => new DateSchemaFieldDefinitionValidatorGenerator(factories));

        // The adapters below hold no connector-specific state, so one instance per controller
        // serves every request that reaches it.
        _StandardValidatorSchemaFieldDefinitionAdapter = new Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, SchemaFieldDefinitionInformation>>(
           () => new SchemaFieldDefinitionAdapter());

        _RangedValidatorSchemaFieldDefinitionAdapter = new Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, RangedSchemaFieldDefinitionInformation>>(
          () => new RangedSchemaFieldDefinitionAdapter());

        _MaxLengthValidatorSchemaFieldDefinitionAdapter =
          new Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, MaxLengthSchemaFieldDefinitionInformation>>(() => new MaxLengthSchemaFieldDefinitionAdapter());

        _DateRangedValidatorSchemaFieldDefinitionAdapter =
          new Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, DateSchemaFieldDefinitionInformation>>(() => new DateRangedSchemaFieldDefinitionAdapter());

        _TimeValidatorSchemaFieldDefinitionAdapter = new Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, TimeSchemaFieldDefinitionInformation>>(
          () => new TimeSchemaFieldDefinitionAdapter());

        _TimestampValidatorSchemaFieldDefinitionAdapter = new Lazy<IValueAdapter<EntitySchemaFieldDefinitionConfiguration, TimestampSchemaFieldDefinitionInformation>>(
          () => new TimestampSchemaFieldDefinitionAdapter());


        // Used only by UpdateConnectorTiming to turn a stored timing into an editable form.
        _CreateTimingTwoWayAdapter = new Lazy<CreateScheduleViewTwoWayAdapter<CreateConnectorScheduleViewInformation>>(() =>
          new CreateScheduleViewTwoWayAdapter<CreateConnectorScheduleViewInformation>());

        _RedirectToIndexAction = () => RedirectToAction("Index");

        _RedirectToDetailsAction = connectorId => RedirectToAction("ConnectorDetails", new { connectorId });

        // Registers, under the key that ConnectorDetails names in DynamicTitle, a callback that
        // supplies that site map node's title. The registration is made on a static provider and
        // repeats each time a controller instance is constructed.
        ElmerioSiteMapProvider<ElmerioSiteMapNode, ElmerioSiteNodeAttribute>.AddTitleRetrieval("ConnectorConnectorDetailsDynamic",
          (node, attribute, context, values, data, postedData, stringData) =>
          {
            // Reads the route value named by DynamicConnectorIdKey. Guid.Parse throws a
            // FormatException when the value is not a GUID string.
            String id = values[DynamicConnectorIdKey].ToString();
            // Waits synchronously for the display name and takes the first entry, which gives null
            // when the service returns none.
            return ConnectorClient.GetConnectorDisplayNameAsync(Guid.Parse(id)).Result.FirstOrDefault();
          });
      }
    }

    #endregion

    #region Index

    /// <summary>
    /// Renders the connector landing page with every connector group and the group to preselect. A
    /// null groupId is passed through unchanged, meaning no group is selected.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorIndex", typeof(IdentityBrokerSiteMapResources), "HomeIndex")]
    public async Task<ActionResult> Index(Guid? groupId)
    {
      // Each read action in this controller calls DisableCacheability before any remote call.
      DisableCacheability();

      // ToArray materializes the groups once, so the view model holds a fixed array rather than a
      // deferred query.
      var connectorGroups = (await ConnectorGroupClient.GetConnectorGroupsAsync()).ToArray();

      var viewInformation = new ConnectorIndexModel
      {
        ConnectorGroups = connectorGroups,
        SelectedGroup = groupId
      };

      return View("Index", viewInformation);
    }

    #endregion

    #region Connector Overview

    /// <summary>
    /// Renders the connector list partial for one group or for all connectors, building each row's
    /// view model from its configuration.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorConnectors", typeof(IdentityBrokerSiteMapResources), "HomeIndex")]
    public async Task<ActionResult> Connectors(Guid? groupId)
    {
      DisableCacheability();

      // A null groupId lists every connector; a value lists only the members of that group.
      var connectorConfigurations = 
        groupId == null
        ? await ConnectorClient.GetAllConnectorsAsync()
        : await ConnectorClient.GetConnectorsInGroupAsync(groupId.Value);

      // All factory calls start before any of them is awaited, and Task.WhenAll returns results in
      // input order, so rows keep the order the service returned. One failing factory call faults
      // the whole await.
      var connectorViewInformations =
      await
        Task.WhenAll(
          connectorConfigurations.Select(
            async configuration =>
            await _ConnectorViewInformationFactory.Value.CreateComponent(configuration)).ToArray());

      return PartialView("Connectors", new ConnectorsModel { ConnectorViewInformations = connectorViewInformations, GroupId = groupId });
    }

    #endregion

    #region Polling Timing Controls

    #region Delete Polling Timing

    /// <summary>
    /// Administrator-only deletion of a polling timing. The call is not wrapped in
    /// HandleRemoteException, so a remote failure leaves the action before the redirect.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDeletePollingTiming", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId")]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> DeletePollingTiming(Guid connectorId, Guid timingId)
    {
      await ConnectorClient.DeleteConnectorPollingTimingAsync(connectorId, timingId);

      return _RedirectToDetailsAction(connectorId);
    }

    #endregion

    #endregion

    #region Connector Functions

    /// <summary>
    /// Applies one bulk operation, chosen by the function string, to the selected connectors and
    /// returns no view. It leaves the destination URL in TempData under
    /// connectorFunctionDestination instead. An unrecognized function value runs nothing and keeps
    /// the Home index destination.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorConnectorFunctions", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
    public async Task ConnectorFunctions(IEnumerable<Guid> connectors, string function, Guid? groupId)
    {
      // Default destination, kept for ImportAll, ImportChanges, Clear and any unrecognized
      // function value.
      String returnVal = Url.Action("Index", "Home");

      switch (function)
      {
        case "ImportAll":
          // Starts one full import per selected id and awaits them together through
          // WhenAllComplete inside HandleRemoteException; an empty selection starts nothing.
          await HandleRemoteException(() => connectors.Select(id => ConnectorClient.StartImportAllAsync(id)).WhenAllComplete());
          break;

        case "ImportChanges":
          // Same shape as ImportAll, but each id starts a change poll instead of a full import.
          await HandleRemoteException(() => connectors.Select(id => ConnectorClient.StartPollChangesAsync(id)).WhenAllComplete());
          break;

        case "Clear":
          // Clear passes the whole selection in a single call rather than one call per connector.
          await HandleRemoteException(() => ConnectorClient.ClearConnectorsAsync(connectors.ToArray()));
          break;

        case "Enable":

          await HandleRemoteException(() => connectors.Select(id => ConnectorClient.ToggleConnectorEnabledAsync(id, true)).WhenAllComplete());

          // Only enable, disable and delete record the group, under connectorGroupSelection,
          // because only they change the destination to the connector index.
          if (groupId.HasValue)
          {
            TempData.Add("connectorGroupSelection", groupId.Value.ToString());
          }

          // Enable, disable and delete all send the user to this controller's Index instead of the
          // Home page.
          returnVal = Url.Action("Index", "Connector");

          break;

        case "Disable":

          await HandleRemoteException(() => connectors.Select(id => ConnectorClient.ToggleConnectorEnabledAsync(id, false)).WhenAllComplete());

          if (groupId.HasValue)
          {
            TempData.Add("connectorGroupSelection", groupId.Value.ToString());
          }

          returnVal = Url.Action("Index", "Connector");

          break;

        case "Delete":

          // Removes the selected connectors one call each, awaited together, inside the same
          // remote-error wrapper.
          await HandleRemoteException(() => connectors.Select(id => ConnectorClient.RemoveConnectorAsync(id)).WhenAllComplete());

          if (groupId.HasValue)
          {
            TempData.Add("connectorGroupSelection", groupId.Value.ToString());
          }

          returnVal = Url.Action("Index", "Connector");

          break;
      }

      // The destination is recorded in every case, including unrecognized function values.
      TempData.Add("connectorFunctionDestination", returnVal);
    }

    #endregion

    #region Get All Entities Timing Controls

    #region Delete Get All Entities Timing

    /// <summary>
    /// Administrator-only deletion of a get-all-entities timing. Like DeletePollingTiming, it does
    /// not wrap the remote call before redirecting to details.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDeleteGetAllEntitiesTiming", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId")]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> DeleteGetAllEntitiesTiming(Guid connectorId, Guid timingId)
    {
      await ConnectorClient.DeleteConnectorGetAllEntitiesTimingAsync(connectorId, timingId);

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Lists a connector's polling timings, each paired with its next run time, in the shared
    /// DisplayConnectorTimings partial.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorDisplayPollingTimings", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> DisplayPollingTimings(Guid connectorId)
    {
      DisableCacheability();

      // GetDisplayInformation receives the display adapter and a per-timing next-run lookup and
      // yields tasks. FirstOrDefault gives the default value when the service reports no next run
      // for a timing.
      var scheduleTimingInformation =
        (await ConnectorClient.GetConnectorPollingTimingsAsync(connectorId)).GetDisplayInformation(_ScheduleTimingInformationToDisplayAdapter.Value,
          async timingId => (await ConnectorClient.GetConnectorPollingSpecificNextRunAsync(connectorId, timingId)).FirstOrDefault());

      // Object initializer members are evaluated in order, so the enabled flag is fetched before
      // the timing tasks are awaited together with Task.WhenAll.
      var viewInformation = new ConnectorTimingViewInformation
      {
        ConnectorId = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId),
        TimingType = ConnectorTimingType.Polling,
        Timings = (await Task.WhenAll(scheduleTimingInformation)).AsEnumerable()
      };

      return PartialView("DisplayConnectorTimings", viewInformation);
    }

    /// <summary>
    /// Get-all-entities counterpart of DisplayPollingTimings. It renders the same partial and is
    /// told apart only by TimingType and the remote calls it uses.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorDisplayGetAllTimings", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> DisplayGetAllTimings(Guid connectorId)
    {
      DisableCacheability();

      var scheduleTimingInformation =
        (await ConnectorClient.GetConnectorGetAllEntitiesTimingsAsync(connectorId)).GetDisplayInformation(_ScheduleTimingInformationToDisplayAdapter.Value,
          async timingId => (await ConnectorClient.GetConnectorGetAllEntitiesSpecificNextRunAsync(connectorId, timingId)).FirstOrDefault());

      var viewInformation = new ConnectorTimingViewInformation
      {
        ConnectorId = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId),
        TimingType = ConnectorTimingType.GetAllEntities,
        Timings = (await Task.WhenAll(scheduleTimingInformation)).AsEnumerable()
      };

      return PartialView("DisplayConnectorTimings", viewInformation);
    }

    /// <summary>
    /// Opens the get-all-entities timing form. When edit is true it loads the stored timing named
    /// by timingId; otherwise it starts a blank form with the three-minute recurring default. The
    /// counts and hidden index arrays pass straight into the form model.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorCreateOrEditGetAllEntitiesTiming", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> CreateOrEditGetAllEntitiesTiming(Guid connectorId, bool edit, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      DisableCacheability();

      // Task.FromResult only gives the synchronous create branch the same awaitable type as the
      // edit branch. When edit is true but timingId is missing, UpdateConnectorTiming throws.
      return
          edit
          ? await UpdateConnectorGetAllEntitiesTiming(connectorId, timingId, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily)
          : await Task.FromResult(CreateConnectorTiming(connectorId, ConnectorTimingType.GetAllEntities, currentDatesCount, currentDailyCount, new RecurringTimeSpanViewInformation { RecurringTimeSpanValue = DefaultRecurringTiming }, hiddenDates, hiddenDaily));
    }

    #endregion

    #region Create or Edit Polling Timing

    /// <summary>
    /// Polling counterpart of the GET above. It additionally requires the Customer role.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorCreateOrEditPollingTiming", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CreateOrEditPollingTiming(Guid connectorId, bool edit, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      DisableCacheability();

      return
          edit
          ? await UpdateConnectorPollingTiming(connectorId, timingId, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily)
          : await Task.FromResult(CreateConnectorTiming(connectorId, ConnectorTimingType.Polling, currentDatesCount, currentDailyCount, new RecurringTimeSpanViewInformation{RecurringTimeSpanValue = DefaultRecurringTiming}, hiddenDates, hiddenDaily));
    }

    #endregion

    #region Submit Create

    /// <summary>
    /// Saves a posted get-all-entities timing. The lambda chooses add or update from EditMode, and
    /// CreateOrEditConnectorTiming handles validation, conversion and redisplay when saving does
    /// not succeed.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorCreateOrEditGetAllEntitiesTimingPost", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CreateOrEditGetAllEntitiesTiming(CreateConnectorScheduleViewInformation incomingViewInformation, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      return await CreateOrEditConnectorTiming(incomingViewInformation,
        async (connectorId, timing, editMode) =>
        {
          if(editMode)
          {
            await ConnectorClient.UpdateConnectorGetAllEntitiesTimingAsync(connectorId, timing);
          } else
          {
            await ConnectorClient.AddConnectorGetAllEntitiesTimingAsync(connectorId, timing);
          }
        }, hiddenDates, hiddenDaily);
    }

    /// <summary>
    /// Polling counterpart of the submit above, calling the polling add and update operations
    /// instead.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorCreateOrEditPollingTimingPost", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CreateOrEditPollingTiming(CreateConnectorScheduleViewInformation incomingViewInformation, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      return await CreateOrEditConnectorTiming(incomingViewInformation,
        async (connectorId, timing, editMode) =>
        {
          if (editMode)
          {
            await ConnectorClient.UpdateConnectorPollingTimingAsync(connectorId, timing);
          }
          else
          {
            await ConnectorClient.AddConnectorPollingTimingAsync(connectorId, timing);
          }
        }, hiddenDates, hiddenDaily);
    }

    #endregion

    #region Toggle Timings

    /// <summary>
    /// Switches one get-all-entities timing on or off and returns to details. It is bound to GET,
    /// so a plain link can trigger it.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorToggleGetAllEntitiesTimingEnabledPost", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ToggleGetAllEntitiesTimingEnabled(Guid connectorId, Guid timingId, Boolean enabled)
    {
      await ConnectorClient.ToggleGetAllEntitiesTimingEnabledAsync(connectorId, timingId, enabled);

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Polling counterpart of ToggleGetAllEntitiesTimingEnabled, with the same GET binding and the
    /// same details redirect.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorTogglePollingTimingEnabledPost", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> TogglePollingTimingEnabled(Guid connectorId, Guid timingId, Boolean enabled)
    {
      await ConnectorClient.TogglePollingTimingEnabledAsync(connectorId, timingId, enabled);

      return _RedirectToDetailsAction(connectorId);
    }

    #endregion

    #endregion

    #region Execution Controls

    #region Connector Executions

    /// <summary>
    /// Starts a full import of one connector. Errors pass through HandleRemoteException, and the
    /// user is sent back to details either way.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorExecuteFullImport", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ExecuteFullImport(Guid connectorId)
    {
      await HandleRemoteException(() => ConnectorClient.StartImportAllAsync(connectorId));

      return _RedirectToDetailsAction(connectorId);
    }
    
    /// <summary>
    /// Cancels a running import. The confirmation message is set after the awaited cancel call
    /// inside the same lambda, so it is stored only when that call completes without throwing.
    /// </summary>
    [HttpPost]
    [ElmerioNonSiteMapNode()]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CancelImport(Guid connectorId)
    {
      await HandleRemoteException(async () =>
      {
        await ConnectorClient.CancelConnectorImportAsync(connectorId);

        TempData["message"] = ConnectorControllerResources.CancelImportMessage;
      });

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Starts a full import of every connector in a single remote call and returns to the index.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorExecuteFullImportAll", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ExecuteFullImportAll()
    {
      await HandleRemoteException(() => ConnectorClient.ImportAllConnectorsAsync());

      return _RedirectToIndexAction();
    }
    
    /// <summary>
    /// Starts a change poll for one connector through StartPollChangesAsync, the same call
    /// ConnectorFunctions uses for ImportChanges.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorExecuteDeltaImport", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ExecuteDeltaImport(Guid connectorId)
    {
      await HandleRemoteException(() => ConnectorClient.StartPollChangesAsync(connectorId));
      
      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Administrator-only clearing of one connector's stored entities, followed by a return to its
    /// details page.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorExecuteClearConnector", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> ExecuteClearConnector(Guid connectorId)
    {
      await HandleRemoteException(() => ConnectorClient.ClearConnectorAsync(connectorId));

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Clears every connector. As with CancelImport, the message is stored only after the awaited
    /// call completes inside the wrapper.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorExecuteClearAllConnectors", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> ExecuteClearAllConnectors()
    {
      await HandleRemoteException(async () =>
      {
        await ConnectorClient.ClearAllConnectorsAsync();

        TempData["message"] = ConnectorControllerResources.ClearAllConnectorsMessage;
      });

      // Unlike the other execution actions, this one returns to the Home controller's index.
      return RedirectToAction("Index", "Home");
    }

    #endregion

    #endregion

    #region Schema Controls

    #region Delete connector functions

    /// <summary>
    /// Administrator-only removal of one schema row. The call is not wrapped, so a remote failure
    /// skips the redirect.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDeleteConnectorSchemaRow", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> DeleteConnectorSchemaRow(Guid connectorId, Guid rowId)
    {
      await ConnectorClient.DeleteConnectorSchemaRowAsync(connectorId, rowId);

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Removes several schema rows in one remote call; rowIds is forwarded as bound.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDeleteConnectorSchemaRows", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> DeleteConnectorSchemaRows(Guid connectorId, IEnumerable<Guid> rowIds)
    {
      await ConnectorClient.DeleteConnectorSchemaRowsAsync(connectorId, rowIds);
      
      return _RedirectToDetailsAction(connectorId);
    }
    
    /// <summary>
    /// Removes the connector and returns to the index instead of the details page.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDeleteConnector", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> DeleteConnector(Guid connectorId)
    {
      await HandleRemoteException(() => ConnectorClient.RemoveConnectorAsync(connectorId));

      return _RedirectToIndexAction();
    }
    
    #endregion

    #region View and Update Controls

    /// <summary>
    /// Opens the edit form for an existing schema row. It reads the row only to learn its validator
    /// factory name, then dispatches through CreateOrEditConnectorSchemaRow with Edit set, where
    /// the chosen builder reads the row again.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorUpdateConnectorSchemaRow", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateConnectorSchemaRow(Guid connectorId, Guid schemaKey)
    {
      DisableCacheability();

      var schemaRowConfiguration = await ConnectorClient.GetSchemaRowAsync(connectorId, schemaKey);

      return await CreateOrEditConnectorSchemaRow(new ChooseValidatorViewInformation
      {
        SelectedValidatorName = schemaRowConfiguration.ValidatorFactoryName,
        Edit = true,
        ConnectorId = connectorId,
        SchemaKey = schemaKey,
      });
    }

    /// <summary>
    /// Enables the connector through the shared ToggleEnabledState path.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorEnable", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> Enable(Guid connectorId)
    {
      return await ToggleEnabledState(connectorId, true);
    }

    /// <summary>
    /// Disables the connector through the same path with state false.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDisable", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> Disable(Guid connectorId)
    {
      return await ToggleEnabledState(connectorId, false);
    }

    /// <summary>
    /// Shows the form for choosing a schema provider for a connector, listing every provider the
    /// service knows for it.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorApplySchemaProvider", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ApplySchemaProvider(Guid connectorId)
    {
      DisableCacheability();

      // A null result, whether from the service or from the wrapper's null argument, sends the
      // user back to the connector index.
      var connector = await HandleRemoteException(() => ConnectorClient.GetConnectorAsync(connectorId), null);
      
      if (connector == null)
        return RedirectToAction("Index", "Connector");
      
      // A null provider list sends the user to the connector's details page instead of the index.
      var providers = await HandleRemoteException(() => ConnectorClient.GetSchemaProvidersAsync(connector.ConnectorId), null);
      
      if (providers == null)
        return RedirectToAction("ConnectorDetails", "Connector", new { connectorId });

      var knownProviders = providers.ToArray();

      // An empty provider list still renders the form, with a message naming the connector type
      // placed in TempData.
      if (knownProviders.Any() == false)
      {
        TempData["message"] = string.Format(ConnectorControllerResources.NoSchemaProvidersForConnector, connector.ConnectorType);
      }

      // ProviderName starts empty so the form opens with no provider chosen.
      return
        PartialView(
          new SchemaProviderApplicationViewInformation
          {
            ConnectorId = connectorId,
            ProviderName = string.Empty,
            KnownProviders = knownProviders,
            DisplayName = connector.DisplayName
          });
    }

    /// <summary>
    /// Previews what applying the chosen provider would do. It shows the fields that would be new,
    /// intersecting or already existing, each marked fixed or not, or it shows an error partial
    /// when any step fails.
    /// </summary>
    [HttpPost]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorApplySchemaProviderResult", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ApplySchemaProviderResult(SchemaProviderApplicationViewInformation incomingViewInformation)
    {
      DisableCacheability();

      try
      {
        // The connector type determines which fields its fixed schema contains; FirstOrDefault
        // yields null when the service returns no type.
        var connectorType = (await ConnectorClient.GetConnectorTypeAsync(incomingViewInformation.ConnectorId)).FirstOrDefault();
        // Only the fixed schema's keys are kept. FormatRows checks each row's field name against
        // them to set IsFixed.
        var fixedConnectorSchemaFields = (await ConnectorClient.FixedSchemaAsync(new[] { connectorType })).KeyIds.Keys;

        // The merge result splits the fields into new, intersecting and existing groups, and the
        // three groups are formatted identically below.
        var schemaConfigurationMergeResult = await ConnectorClient.SchemaProviderMergeResultAsync(incomingViewInformation.ConnectorId, new[] { incomingViewInformation.ProviderName });

        var validatorNames = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);

        // FormatRows projects lazily, so the row view models are built when the view enumerates
        // them, after this try block has ended.
        incomingViewInformation.MergedConnectorConfiguration =
          new EntityMergedSchemaViewInformation
          {
            NewRows = FormatRows(schemaConfigurationMergeResult.NewFieldConfigurations, fixedConnectorSchemaFields),
            IntersectingRows = FormatRows(schemaConfigurationMergeResult.IntersectionFieldConfigurations, fixedConnectorSchemaFields),
            ExistingRows = FormatRows(schemaConfigurationMergeResult.ExistingFieldConfigurations, fixedConnectorSchemaFields),
            ValidatorNames = validatorNames
          };
      }
      catch (ZenmeDor.Client.SwaggerException e)
      {
        // Service errors are shown through their formatted exception data; the message string
        // becomes the partial's model.
        return PartialView("IncorrectlyCalculatedSchemaProviderResult", e.GetExceptionData().FormattedMessage());
      }
      catch (Exception e)
      {
        // Any other failure shows its Message in the same partial.
        return PartialView("IncorrectlyCalculatedSchemaProviderResult", e.Message);
      }

      return PartialView(incomingViewInformation);
    }

    /// <summary>
    /// Applies the chosen provider to the connector, limited to the fields the user selected in the
    /// preview.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorApplySchemaProviderPost", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> ApplySchemaProvider(SchemaProviderApplicationViewInformation incomingViewInformation)
    {
      // A null AppliedFields, which is what model binding leaves when no field values are posted,
      // is replaced by an empty sequence.
      await ConnectorClient.ApplySchemaProviderAsync(incomingViewInformation.ConnectorId,
        new[] {incomingViewInformation.ProviderName}, incomingViewInformation.AppliedFields ?? Enumerable.Empty<String>() );

      return _RedirectToDetailsAction(incomingViewInformation.ConnectorId);
    }

    /// <summary>
    /// Resets the connector's schema to its fixed schema and returns to details.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorRevertToFixedSchema", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> RevertToFixedSchema(Guid connectorId)
    {
      await ConnectorClient.RevertToFixedSchemaAsync(connectorId);

      return _RedirectToDetailsAction(connectorId);
    }
    
    /// <summary>
    /// Dispatches a chosen validator name to the private builder that renders its form, for both
    /// new and existing rows.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorCreateOrEditConnectorSchemaRow", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CreateOrEditConnectorSchemaRow(ChooseValidatorViewInformation incomingViewInformation)
    {
      Func<ChooseValidatorViewInformation, Task<ActionResult>> validatorResponse;
      // The lookup key is SelectedValidatorName after MultivalueStandardEquivalent, and any name
      // missing from the table uses the default form.
      if (!_EntitySchemaValidatorResponses.Value.TryGetValue(incomingViewInformation.SelectedValidatorName.MultivalueStandardEquivalent(), out validatorResponse))
      {
        return await DefaultEntitySchemaValidator(incomingViewInformation);
      }

      return await validatorResponse(incomingViewInformation);
    }

    /// <summary>
    /// Saves a row for a validator name that has no typed form. Unlike the typed actions, it does
    /// not check ModelState before saving.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDefaultEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> DefaultEntitySchemaValidator(DefaultSchemaFieldDefinitionInformation incomingViewInformation)
    {
      var entitySchemaRowConfiguration = _StandardValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);
      // The adapter's output is kept except for ValidatorInformation, which comes from the
      // converted custom configuration.
      entitySchemaRowConfiguration.ValidatorInformation = incomingViewInformation.CustomSchemaConfiguration.ToRemoting();

      return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
        incomingViewInformation.Edit);
    }

    /// <summary>
    /// Saves a core-typed row when the posted form is valid. Otherwise it refills KnownTypes, which
    /// the view needs again, and redisplays the same view. The five typed actions below follow this
    /// same pattern.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorCoreEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> CoreEntitySchemaValidator(SchemaFieldDefinitionInformation incomingViewInformation)
    {
      if (ModelState.IsValid)
      {
        var entitySchemaRowConfiguration = _StandardValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);

        return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
          incomingViewInformation.Edit);
      }

      incomingViewInformation.KnownTypes =
        (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      return View("CoreEntitySchemaValidator", incomingViewInformation);
    }

    /// <summary>
    /// Time-typed variant, adapting through the time adapter and redisplaying TimeSchemaValidator
    /// on invalid input.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorTimeEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> TimeEntitySchemaValidator(TimeSchemaFieldDefinitionInformation incomingViewInformation)
    {
      if (ModelState.IsValid)
      {
        var entitySchemaRowConfiguration = _TimeValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);

        return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
          incomingViewInformation.Edit);
      }
      
      incomingViewInformation.KnownTypes =
        (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      return View("TimeSchemaValidator", incomingViewInformation);
    }

    /// <summary>
    /// Timestamp-typed variant, redisplaying TimestampSchemaValidator on invalid input.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorTimestampEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> TimestampEntitySchemaValidator(TimestampSchemaFieldDefinitionInformation incomingViewInformation)
    {
      if (ModelState.IsValid)
      {
        var entitySchemaRowConfiguration = _TimestampValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);
        return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
          incomingViewInformation.Edit);
      }
      
      incomingViewInformation.KnownTypes =
        (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      return View("TimestampSchemaValidator", incomingViewInformation);
    }

    /// <summary>
    /// Date-typed variant, redisplaying DateRangeEntitySchemaValidator on invalid input.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorDateRangeEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> DateRangeEntitySchemaValidator(DateSchemaFieldDefinitionInformation incomingViewInformation)
    {

      if (ModelState.IsValid)
      {
        var entitySchemaRowConfiguration = _DateRangedValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);
        return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
          incomingViewInformation.Edit);
      }
      
      incomingViewInformation.KnownTypes =
        (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      return View("DateRangeEntitySchemaValidator", incomingViewInformation);
    }

    /// <summary>
    /// Numeric range variant, redisplaying RangeEntitySchemaValidator on invalid input.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorRangeEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> RangeEntitySchemaValidator(RangedSchemaFieldDefinitionInformation incomingViewInformation)
    {
      if (ModelState.IsValid)
      {
        var entitySchemaRowConfiguration = _RangedValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);
        return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
          incomingViewInformation.Edit);
      }
      
      incomingViewInformation.KnownTypes =
        (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      return View("RangeEntitySchemaValidator", incomingViewInformation);
    }

    /// <summary>
    /// String max-length variant, redisplaying MaxLengthSchemaValidator on invalid input.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorMaxLengthEntitySchemaValidator", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    public async Task<ActionResult> MaxLengthEntitySchemaValidator(
      MaxLengthSchemaFieldDefinitionInformation incomingViewInformation)
    {
      if (ModelState.IsValid)
      {
        var entitySchemaRowConfiguration = _MaxLengthValidatorSchemaFieldDefinitionAdapter.Value.Transform(incomingViewInformation);
        return await UpdateEntitySchemaRowDefinition(incomingViewInformation.ConnectorId, entitySchemaRowConfiguration,
          incomingViewInformation.Edit);
      }
      
      incomingViewInformation.KnownTypes =
        (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      return View("MaxLengthSchemaValidator", incomingViewInformation);
    }
    
    /// <summary>
    /// Final save step for every schema row form: it updates the row when edit is true and adds it
    /// otherwise. It always redirects to details, whatever the wrapper reports.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorUpdateEntitySchemaRowDefinition", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateEntitySchemaRowDefinition(Guid connectorId,
      EntitySchemaFieldDefinitionConfiguration rowConfiguration, Boolean edit)
    {
      await HandleRemoteException(
        () =>
          edit
            ? ConnectorClient.UpdateConnectorSchemaRowAsync(connectorId, rowConfiguration)
            : ConnectorClient.AddConnectorSchemaRowAsync(connectorId, rowConfiguration));

      return _RedirectToDetailsAction(connectorId);
    }

    #endregion

    #endregion

    #region Copy and Create Controls

    /// <summary>
    /// Shows the copy form with an empty name for the new connector and the source connector's id.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorCopyConnector", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public ActionResult CopyConnector(Guid connectorId)
    {
      DisableCacheability();

      return View(new CopyConnectorViewInformation { Name = string.Empty, Id = connectorId });
    }
    
    /// <summary>
    /// Copies the connector under the posted name. The site map mapping reads the id field here,
    /// not connectorId.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorCopyConnectorPost", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "id", DynamicValueMappingType.Hide)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CopyConnector(CopyConnectorViewInformation incomingViewInformation)
    {
      // The new name travels as a one-element array.
      await ConnectorClient.CopyConnectorAsync(incomingViewInformation.Id, new[] { incomingViewInformation.Name });

      return _RedirectToIndexAction();
    }

    /// <summary>
    /// Shows the new-connector form with every registered connector factory, preselecting the first
    /// one. First throws an InvalidOperationException when no factory is registered, and
    /// ToDictionary throws if two factories share a name.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorCreate", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex")]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> Create()
    {
      DisableCacheability();

      var registeredFactories = (await ConnectorClient.GetRegisteredConnectorFactoriesAsync()).ToArray();

      var viewInformation = new CreateConnectorViewInformation
      {
        Type = registeredFactories.First().Name,
        Factories = registeredFactories.ToDictionary(factory => factory.Name)
      };

      return View(viewInformation);
    }

    /// <summary>
    /// Forwards creation to the controller that MvcApplication.GetConnectorController returns for
    /// the chosen type, in the Extensibility plug-in area, passing Type along as a route value.
    /// </summary>
    [HttpGet]
    [ElmerioNonSiteMapNode]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public ActionResult SubmitCreate(CreateConnectorViewInformation viewInformation)
    {
      return RedirectToAction("Create", MvcApplication.GetConnectorController(viewInformation.Type), new { viewInformation.Type, pluginArea = "Extensibility" });
    }
    
    /// <summary>
    /// Looks up the connector's type and forwards editing to that type's controller in the
    /// Extensibility area. FirstOrDefault passes null to the lookup when no type is returned.
    /// </summary>
    [HttpGet]
    [ElmerioNonSiteMapNode]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> Edit(Guid id)
    {
      var type = (await ConnectorClient.GetConnectorTypeAsync(id)).FirstOrDefault();

      return RedirectToAction("Edit", MvcApplication.GetConnectorController(type), new { id, pluginArea = "Extensibility" });
    }

    #endregion

    #region Connector Details Controls

    /// <summary>
    /// Renders a compact details panel: display name, first comment and schema. The three remote
    /// calls run one after another, with no wrapping for failures.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorMinimumConnectorDetails", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    
    public async Task<ActionResult> MinimumConnectorDetails(Guid connectorId)
    {
      DisableCacheability();

      var configuration = await ConnectorClient.GetConnectorAsync(connectorId);
      // FirstOrDefault leaves Comment null when the connector has no comment.
      var comment = (await ConnectorClient.GetConnectorCommentAsync(connectorId)).FirstOrDefault();
      // The fixed schema's keys let the schema factory mark rows that belong to the connector
      // type.
      var fixedSchema = await ConnectorClient.FixedSchemaAsync(new[] { configuration.ConnectorType });

      return
        PartialView(
          new MinimumConnectorViewInformation
          {
            DisplayName = configuration.DisplayName,
            Id = connectorId,
            Comment = comment,
            Schema = _EntitySchemaViewInformationFactory.Value.CreateComponent(configuration.SchemaConfiguration, fixedSchema.KeyIds.Keys)
          });
    }

    /// <summary>
    /// Main connector page. Its DynamicTitle refers to the title callback registered in the
    /// constructor, which resolves the breadcrumb text from the connectorId route value.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorConnectorDetails", typeof(IdentityBrokerSiteMapResources), "ConnectorIndex",
      DynamicTitle = "ConnectorConnectorDetailsDynamic")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ConnectorDetails(Guid connectorId)
    {
      DisableCacheability();

      // The configuration, the type description and the factory-built view model are all gathered
      // inside one wrapper, and a null result sends the user to the index.
      var connectorViewInformation = await HandleRemoteException(async () =>
      {
        var connectorConfiguration =
          await ConnectorClient.GetConnectorAsync(connectorId);

        var description =
          (await ConnectorClient.GetConnectorDescriptionAsync(new[] { connectorConfiguration.ConnectorType }))
          .FirstOrDefault();

        // The factory builds most of the model, and the description is attached afterwards because
        // the factory receives only the configuration.
        var viewInformation = await _ConnectorViewInformationFactory.Value.CreateComponent(connectorConfiguration);

        viewInformation.Description = description;

        return viewInformation;
      }, null);

      if (connectorViewInformation == null) return _RedirectToIndexAction();
      return View(connectorViewInformation);
    }

    /// <summary>
    /// Renders the timings panel, noting whether the connector supports polling so the view can
    /// choose which timing kinds to offer.
    /// </summary>
    [HttpGet]
    [ElmerioNonSiteMapNode]
    [HandleErrorPartialView]
    public async Task<ActionResult> ConnectorTimings(Guid connectorId)
    {
      DisableCacheability();

      var connectorSupportsPolling = false;
      try
      {
        // Any exception from the capability query counts as no polling support, so the panel still
        // renders.
        connectorSupportsPolling = await ConnectorClient.ConnectorSupportsPollingAsync(connectorId);
      }
      catch (Exception)
      {
        connectorSupportsPolling = false;
      }

      // Only the polling query is guarded; a failure fetching the enabled flag propagates.
      var viewInformation = new ConnectorTimingsViewInformation
      {
        ConnectorId = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId),
        ConnectorSupportsPolling = connectorSupportsPolling
      };

      return PartialView(viewInformation);
    }

    /// <summary>
    /// Renders the schema partial. Failures in the fixed-schema or provider queries do not stop it;
    /// they show up as SchemaErrored instead.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorConnectorSchema", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ConnectorSchema(Guid connectorId)
    {
      DisableCacheability();

      var configuration = await
        ConnectorClient.GetConnectorAsync(connectorId);

      // Stays null when both queries succeed, and otherwise holds the exception message for the
      // view.
      string predicateErroredMessageNullable = null;

      IEnumerable<ZenmeDor.GroupedNameValueCollectionKey> fixedSchemaFields = null;
      var hasProviders = false;

      // If FixedSchemaAsync fails, fixedSchemaFields stays null and providers are never queried.
      // If only GetSchemaProvidersAsync fails, the fixed fields are kept but hasProviders stays
      // false.
      try
      {
        fixedSchemaFields = (await ConnectorClient.FixedSchemaAsync(new[] { configuration.ConnectorType })).KeyIds.Keys;
        hasProviders = (await ConnectorClient.GetSchemaProvidersAsync(connectorId)).ToArray().Any();
      }
      catch (Exception exception)
      {
        predicateErroredMessageNullable = exception.Message;
      }

      // The factory receives fixedSchemaFields even when it is null after a failed query.
      var connectorSchemaViewInformation = _EntitySchemaViewInformationFactory.Value.CreateComponent(
        configuration.SchemaConfiguration, fixedSchemaFields);
      // The partition fields are set on the factory's result and then copied, with HasProviders
      // and SchemaErrored, into the connector-specific view model.
      connectorSchemaViewInformation.PartitionId = connectorId;
      connectorSchemaViewInformation.Enabled = configuration.Enabled;
      connectorSchemaViewInformation.PartitionName = configuration.DisplayName;

      return
        PartialView(
          new ConnectorEntitySchemaViewInformation
          {
            Enabled = connectorSchemaViewInformation.Enabled,
            Errors = connectorSchemaViewInformation.Errors,
            ObjectClass = connectorSchemaViewInformation.ObjectClass,
            PartitionId = connectorSchemaViewInformation.PartitionId,
            PartitionName = connectorSchemaViewInformation.PartitionName,
            Rows = connectorSchemaViewInformation.Rows,
            ValidatorNames = connectorSchemaViewInformation.ValidatorNames,
            HasProviders = hasProviders,
            SchemaErrored = predicateErroredMessageNullable
          });
    }

    /// <summary>
    /// Renders the jobs panel with the connector's delete, poll and save capabilities. Each
    /// capability query falls back to false through the wrapper, and the queries run one after
    /// another.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorConnectorJobs", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ConnectorJobs(Guid connectorId)
    {
      DisableCacheability();

      var connectorSupportsDeleting = await HandleRemoteException(
        () => ConnectorClient.ConnectorSupportsDeletingAsync(connectorId), false);

      var connectorSupportsPolling = await HandleRemoteException(
        () => ConnectorClient.ConnectorSupportsPollingAsync(connectorId), false);

      var connectorSupportsSaving = await HandleRemoteException(
        () => ConnectorClient.ConnectorSupportsSavingAsync(connectorId), false);

      var statistics = new ConnectorStatisticsViewInformation
      {
        ConnectorSupportsDeleting = connectorSupportsDeleting,
        ConnectorSupportsPolling = connectorSupportsPolling,
        ConnectorSupportsSaving = connectorSupportsSaving,
        Key = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId)
      };

      return PartialView(statistics);
    }

    /// <summary>
    /// Renders operation statistics, converting the stored tick count of the last error's duration
    /// into a TimeSpan.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorConnectorStatistics", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ConnectorStatistics(Guid connectorId)
    {
      DisableCacheability();

      var baseStatisticsInformation =
        await ConnectorStatisticsClient.GetConnectorOperationStatisticsAsync(connectorId);

      return
        PartialView(
          new ConnectorStatisticsOperationInformation
          {
            ConnectorId = connectorId,
            EntityCount = baseStatisticsInformation.EntityCount,
            LastError = baseStatisticsInformation.LastError,
            LastErrorDuration = baseStatisticsInformation.LastErrorDurationTicks.TicksToTimeSpan(),
            LastErrorMessage = baseStatisticsInformation.LastErrorMessage,
            Running = baseStatisticsInformation.Running,
            SnapshotTime = baseStatisticsInformation.SnapshotTime
          });
    }

    // Import All Job Statistics
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorImportAllJob", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ImportAllJob(Guid connectorId)
    {
      // Each statistics action below starts by disabling caching and then fetches its job's
      // figures from ConnectorStatisticsClient.
      DisableCacheability();

      var importAllStatistics =
        await ConnectorStatisticsClient.GetConnectorImportAllStatisticsAsync(connectorId);

      // LastRunHadWarning is true whenever WarningMessage is not null, even an empty string. The
      // scheduler state is fetched on every request.
      var viewInformation = new ConnectorStatisticsImportAllJobViewInformation
      {
        Running = importAllStatistics.Running,
        LastRunDuration = importAllStatistics.DurationTicks.TicksToTimeSpan(),
        ConnectorId = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId),
        LastRunCompleted = importAllStatistics.Completed,
        LastRunCount = importAllStatistics.Count,
        LastRunErrored = importAllStatistics.Errored,
        LastRunErrorMessage = importAllStatistics.ErrorMessage,
        LastRunHadWarning = importAllStatistics.WarningMessage != null,
        LastRunStarted = importAllStatistics.Started,
        LastRunSucceeeded = importAllStatistics.Succeeded,
        LastRunWarningMessage = importAllStatistics.WarningMessage,
        LastRunWarningTime = importAllStatistics.Warning,
        SchedulerState = (await IdentityBrokerClient.GetSchedulerStateAsync()).State
      };

      return PartialView(viewInformation);
    }

    // Import Changes Job Statistics
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorImportChangesJob", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ImportChangesJob(Guid connectorId)
    {
      // Same shape as ImportAllJob, reading the change-poll job's statistics instead.
      DisableCacheability();

      var importChangesStatistics =
        await ConnectorStatisticsClient.GetConnectorImportChangesStatisticsAsync(connectorId);

      var viewInformation = new ConnectorStatisticsPollChangesJobViewInformation
      {
        Running = importChangesStatistics.Running,
        LastRunDuration = importChangesStatistics.DurationTicks.TicksToTimeSpan(),
        ConnectorId = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId),
        LastRunCompleted = importChangesStatistics.Completed,
        LastRunCount = importChangesStatistics.Count,
        LastRunErrored = importChangesStatistics.Errored,
        LastRunErrorMessage = importChangesStatistics.ErrorMessage,
        LastRunHadWarning = importChangesStatistics.WarningMessage != null,
        LastRunStarted = importChangesStatistics.Started,
        LastRunSucceeeded = importChangesStatistics.Succeeded,
        LastRunWarningMessage = importChangesStatistics.WarningMessage,
        LastRunWarningTime = importChangesStatistics.Warning,
        SchedulerState = (await IdentityBrokerClient.GetSchedulerStateAsync()).State
      };

      return PartialView(viewInformation);
    }

    // Delete Entities Job Statistics
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorDeleteEntitiesJob", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> DeleteEntitiesJob(Guid connectorId)
    {
      // Delete job statistics carry no connector id, enabled flag or scheduler state, unlike the
      // import panels.
      DisableCacheability();

      var deleteEntitiesStatistics =
        await ConnectorStatisticsClient.GetConnectorDeleteEntitiesStatisticsAsync(connectorId);

      return
        PartialView(new ConnectorStatisticsDeleteJobViewInformation
        {
          Running = deleteEntitiesStatistics.Running,
          LastRunDuration = deleteEntitiesStatistics.DurationTicks.TicksToTimeSpan(),
          LastRunCompleted = deleteEntitiesStatistics.Completed,
          LastRunCount = deleteEntitiesStatistics.Count,
          LastRunErrored = deleteEntitiesStatistics.Errored,
          LastRunErrorMessage = deleteEntitiesStatistics.ErrorMessage,
          LastRunStarted = deleteEntitiesStatistics.Started,
          LastRunSucceeeded = deleteEntitiesStatistics.Succeeded
        });
    }

    // Save Entities Job Statistics
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorSaveEntitiesJob", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> SaveEntitiesJob(Guid connectorId)
    {
      // Same shape as DeleteEntitiesJob for the save job.
      DisableCacheability();

      var saveEntitiesStatistics =
        await ConnectorStatisticsClient.GetConnectorSaveEntitiesStatisticsAsync(connectorId);

      return
        PartialView(new ConnectorStatisticsSaveJobViewInformation
        {
          Running = saveEntitiesStatistics.Running,
          LastRunDuration = saveEntitiesStatistics.DurationTicks.TicksToTimeSpan(),
          LastRunCompleted = saveEntitiesStatistics.Completed,
          LastRunCount = saveEntitiesStatistics.Count,
          LastRunErrored = saveEntitiesStatistics.Errored,
          LastRunErrorMessage = saveEntitiesStatistics.ErrorMessage,
          LastRunStarted = saveEntitiesStatistics.Started,
          LastRunSucceeeded = saveEntitiesStatistics.Succeeded
        });
    }

    // Clear Entities Job Statistics
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorClearEntitiesJob", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.BelongsToParent)]
    public async Task<ActionResult> ClearEntitiesJob(Guid connectorId)
    {
      // Clear job statistics include the connector id, enabled flag and scheduler state, but no
      // run count.
      DisableCacheability();

      var clearEntitiesStatistics =
        await ConnectorStatisticsClient.GetConnectorClearEntitiesStatisticsAsync(connectorId);

      var viewInformation = new ConnectorStatisticsClearJobViewInformation
      {
        Running = clearEntitiesStatistics.Running,
        LastRunDuration = clearEntitiesStatistics.DurationTicks.TicksToTimeSpan(),
        ConnectorId = connectorId,
        Enabled = await ConnectorClient.GetConnectorEnabledAsync(connectorId),
        LastRunCompleted = clearEntitiesStatistics.Completed,
        LastRunErrored = clearEntitiesStatistics.Errored,
        LastRunErrorMessage = clearEntitiesStatistics.ErrorMessage,
        LastRunStarted = clearEntitiesStatistics.Started,
        LastRunSucceeeded = clearEntitiesStatistics.Succeeded,
        SchedulerState = (await IdentityBrokerClient.GetSchedulerStateAsync()).State
      };

      return PartialView(viewInformation);
    }

    #endregion

    #region Connector Schema Controls

    /// <summary>
    /// Sets a row's read-only flag. Both the mapping and the parameter use the lowercase name
    /// connectorid, so they match each other.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorUpdateSchemaReadonly", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorid", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateSchemaReadonly(Guid connectorid, Guid rowId, Boolean readOnly)
    {
      await ConnectorClient.UpdateConnectorSchemaRowReadOnlyAsync(connectorid, rowId, readOnly);

      return _RedirectToDetailsAction(connectorid);
    }

    /// <summary>
    /// Sets a row's required flag and returns to details.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorUpdateSchemaRequired", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateSchemaRequired(Guid connectorId, Guid rowId, bool required)
    {
      await ConnectorClient.UpdateConnectorSchemaRowRequiredAsync(connectorId, rowId, required);

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Replaces a row's validator factory name, which travels as a one-element array.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorUpdateSchemaFactoryName", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateSchemaFactoryName(Guid connectorId, Guid rowId, String validatorFactoryName)
    {
      await
        ConnectorClient.UpdateConnectorSchemaRowFactoryNameAsync(connectorId, rowId, new[] { validatorFactoryName});

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Renames a row's field and returns to details.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorUpdateSchemaFieldName", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateSchemaFieldName(Guid connectorId, Guid rowId, String fieldName)
    {
      // The string is turned into a GroupedNameValueCollectionKey through that type's explicit
      // conversion before the call.
      var typedField = (ZenmeDor.GroupedNameValueCollectionKey)fieldName;
      await ConnectorClient.UpdateConnectorSchemaRowNameAsync(connectorId, rowId, typedField);

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Sets whether a row is a key field and returns to details.
    /// </summary>
    [HttpPost]
    [ElmerioSiteNode("ConnectorUpdateSchemaKey", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorId", DynamicValueMappingType.Show)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> UpdateSchemaKey(Guid connectorId, Guid rowId, bool key)
    {
      await ConnectorClient.UpdateConnectorSchemaRowKeyAsync(connectorId, rowId, key);
      return _RedirectToDetailsAction(connectorId);
    }
    #endregion

    #region Standard connector functions

    /// <summary>
    /// Renders one connector's action buttons with its enabled and running state. isScripted is
    /// passed through unchanged.
    /// </summary>
    [HttpGet]
    [HandleErrorPartialView]
    [ElmerioSiteNode("ConnectorStandardConnectorFunctions", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "id", DynamicValueMappingType.Hide)]
    public async Task<ActionResult> StandardConnectorFunctions(Guid id, bool isScripted)
    {
      DisableCacheability();

      var viewInformation =
        new StandardConnectorFunctionsViewInformation
        {
          ConnectorId = id,
          Enabled = await ConnectorClient.GetConnectorEnabledAsync(id),
          Running = await ConnectorClient.IsConnectorRunningAsync(id),
          IsScripted = isScripted
        };

      return PartialView(viewInformation);
    }

    /// <summary>
    /// Renders the bulk action panel for the index page. It makes no remote call and only echoes
    /// its arguments.
    /// </summary>
    [HttpGet]
    [ElmerioNonSiteMapNode]
    [HandleErrorPartialView]
    public ActionResult StandardConnectorsFunctions(bool isScripted, Guid? groupId)
    {
      DisableCacheability();

      return
        PartialView(
          new StandardConnectorsFunctionsViewInformation
          {
            IsScripted = isScripted,
            SelectedGroup = groupId
          });
    }

    /// <summary>
    /// Opens the validator choice for a new schema row, listing every available field definition,
    /// with no validator chosen and Edit false.
    /// </summary>
    [HttpGet]
    [ElmerioSiteNode("ConnectorCreateConnectorSchemaRow", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails")]
    [DynamicValueMapping(DynamicConnectorIdKey, "connectorid", DynamicValueMappingType.BelongsToParent)]
    [ElmerioAuthorize(ElmerioRoles.Customer)]
    public async Task<ActionResult> CreateConnectorSchemaRow(Guid connectorid)
    {
      DisableCacheability();

      var selectionInformation = new ChooseValidatorViewInformation
      {
        ConnectorId = connectorid,
        SelectedValidatorName = string.Empty,
        Edit = false,
        ValidatorNames = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToArray()
      };

      // The new row's id is created here, so the later typed form and the add call carry the same
      // SchemaKey.
      selectionInformation.SchemaKey = Guid.NewGuid();

      return View("CreateConnectorSchemaRow", selectionInformation);
    }

    #endregion

    #region IdentityBrokerEntitySearchController

    /// <summary>
    /// The search overrides below add connector-specific site map nodes and mappings and otherwise
    /// pass every argument to the base search controller.
    /// </summary>
    [ElmerioSiteNode("ConnectorViewEntity", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId", DynamicValueMappingType.BelongsToParent)
    ]
    public override Task<ActionResult> ViewEntity(Guid partitionId, Guid entityId, string context, int exploreDepth, Guid parentPartitionId, string extraInformation = null, string parentViewName = null)
    {
      return base.ViewEntity(partitionId, entityId, context, exploreDepth, parentPartitionId, extraInformation,
        parentViewName);
    }

    /// <summary>
    /// isAdapterContext is ignored, and false is always passed, matching IsAdapterContext for this
    /// controller.
    /// </summary>
    [ElmerioSiteNode("ConnectorEntityData", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId")
    ]
    public override Task<String> EntityData(Guid partitionId, String searchContext, Boolean isAdapterContext, String extraInformation = null, string parentViewName = null)
    {
      return base.EntityData(partitionId, searchContext, false, extraInformation, parentViewName);
    }

    /// <summary>
    /// Forwards paging, grouping, sort order and search context unchanged.
    /// </summary>
    [ElmerioSiteNode("ConnectorSearchEntities", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId", DynamicValueMappingType.BelongsToParent)
    ]
    public override Task<ActionResult> SearchEntities(Guid partitionId, int? pageSize, int? pageNumber, string groupColumn, bool? ascending, string searchContext, String extraInformation = null,
      String parentViewName = null, string parentViewController = null, bool? fromAdapter = null)
    {
      return base.SearchEntities(partitionId, pageSize, pageNumber, groupColumn, ascending, searchContext,
        extraInformation, parentViewName, parentViewController, fromAdapter);
    }

    /// <summary>
    /// Renders the active search terms through the base implementation.
    /// </summary>
    [ElmerioSiteNode("ConnectorRenderCurrentSearchTerms", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId", DynamicValueMappingType.BelongsToParent)
    ]
    public override ActionResult RenderCurrentSearchTerms(Guid partitionId, String searchContext, String extraInformation = null,
      String parentViewName = null, String parentViewController = null, Boolean? fromAdapter = null)
    {
      return base.RenderCurrentSearchTerms(partitionId, searchContext, extraInformation, parentViewName,
        parentViewController, fromAdapter);
    }

    /// <summary>
    /// Adds a column search through the base implementation.
    /// </summary>
    [ElmerioSiteNode("ConnectorAddEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId", DynamicValueMappingType.BelongsToParent)
    ]
    public override Task<ActionResult> AddEntityColumnSearch(Guid partitionId, string columnKey,
      String searchContext = null, String extraInformation = null, String parentViewName = null,
      String parentViewController = null, Boolean? fromAdapter = null)
    {
      return base.AddEntityColumnSearch(partitionId, columnKey, searchContext, extraInformation, parentViewName,
        parentViewController, fromAdapter);
    }

    /// <summary>
    /// Updates the terms of an existing column search.
    /// </summary>
    [ElmerioSiteNode("ConnectorUpdateEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId", DynamicValueMappingType.BelongsToParent)
    ]
    public override Task<ActionResult> UpdateEntityColumnSearch(Guid partitionId, Guid searchId,
      String searchTerms, String extraInformation = null, String parentViewName = null,
      String parentViewController = null, Boolean? fromAdapter = null)
    {
      return base.UpdateEntityColumnSearch(partitionId, searchId, searchTerms, extraInformation,
        parentViewName, parentViewController, fromAdapter);
    }

    /// <summary>
    /// Submits a column search model to the base implementation.
    /// </summary>
    [ElmerioSiteNode("ConnectorEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId")
    ]
    public override Task<ActionResult> EntityColumnSearch(EntityColumnSearchViewInformation viewInformation)
    {
      return base.EntityColumnSearch(viewInformation);
    }

    /// <summary>
    /// Removes a search container through the base implementation.
    /// </summary>
    [ElmerioSiteNode("ConnectorSubmitRemoveEntityColumnSearch", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId")
    ]
    public override ActionResult SubmitRemoveEntityColumnSearch(Guid partitionId, Guid searchContainerId,
      String extraInformation = null, String parentViewName = null, String parentViewController = null,
      Boolean? fromAdapter = null)
    {
      return base.SubmitRemoveEntityColumnSearch(partitionId, searchContainerId, extraInformation, parentViewName,
        parentViewController, fromAdapter);
    }

    /// <summary>
    /// Shows or hides one column of the entity table.
    /// </summary>
    [ElmerioSiteNode("ConnectorToggleEntitySearchColumn", typeof(IdentityBrokerSiteMapResources), "ConnectorConnectorDetails"), DynamicValueMapping(DynamicConnectorIdKey, "partitionId")
    ]
    public override ActionResult ToggleEntitySearchColumn(Guid partitionId, String columnName, String extraInformation = null,
      String parentViewName = null, String parentViewController = null, Boolean? fromAdapter = null)
    {
      return base.ToggleEntitySearchColumn(partitionId, columnName, extraInformation, parentViewName,
        parentViewController, fromAdapter);
    }

    /// <summary>
    /// Excluded from the site map; the call goes straight to the base.
    /// </summary>
    [ElmerioNonSiteMapNode]
    public override Task<ActionResult> EntityOrigin(Guid entityId, Guid partitionId, String field, Int32 exploreDepth, Guid parentPartitionId)
    {
      return base.EntityOrigin(entityId, partitionId, field, exploreDepth, parentPartitionId);
    }

    /// <summary>
    /// Excluded from the site map; the base renders the legend.
    /// </summary>
    [ElmerioNonSiteMapNode]
    public override ActionResult DataTableLegend()
    {
      return base.DataTableLegend();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Marks the search context as connector-based rather than adapter-based.
    /// </summary>
    protected override Boolean IsAdapterContext => false;

    #endregion

    #region Overriden Methods

    /// <summary>
    /// Builds the search page title from the connector's display name. For example, a name of "HR
    /// Feed" gives "HR Feed Entity Search", and a null name gives " Entity Search", because
    /// interpolating null inserts nothing.
    /// </summary>
    protected override async Task<String> GetContextTitle(string context, Guid partitionId)
    {
      var displayName = (await ConnectorClient.GetConnectorDisplayNameAsync(partitionId)).FirstOrDefault();
      return $"{displayName} Entity Search";
    }

    /// <summary>
    /// The default partition's schema contract is resolved as a connector's.
    /// </summary>
    protected override Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> DefaultPartitionSchemaContract(
      Guid partitionId)
    {
      return ConnectorPartitionSchemaContract(partitionId);
    }

    /// <summary>
    /// A foreign partition's contract is resolved through AdapterPartitionSchemaContract.
    /// </summary>
    protected override Task<IDictionary<AdapterEntityValueCollectionKey, ValueType>> ForeignPartitionSchemaContract(
      Guid partitionId)
    {
      return AdapterPartitionSchemaContract(partitionId);
    }

    /// <summary>
    /// The default partition's schema is resolved as a connector's.
    /// </summary>
    protected override async Task<RemotingEntitySchemaConfiguration> DefaultPartitionSchema(
      Guid partitionId)
    {
      return await ConnectorPartitionSchema(partitionId);
    }

    /// <summary>
    /// A foreign partition's schema is resolved through AdapterPartitionSchema.
    /// </summary>
    protected override async Task<RemotingEntitySchemaConfiguration> ForeignPartitionSchema(
      Guid partitionId)
    {
      return await AdapterPartitionSchema(partitionId);
    }

    #endregion

    #region Utility Functions

    /// <summary>
    /// Supplies the row a generator starts from. In edit mode it is the stored row; otherwise it is
    /// a fresh configuration holding only the selected validator name and an empty field name.
    /// </summary>
    private async Task<EntitySchemaFieldDefinitionConfiguration> TransformValidatorSelectionInformation(
      ChooseValidatorViewInformation validatorSelectionInformation)
    {
      return
        validatorSelectionInformation.Edit
          ? (await
            ConnectorClient.GetSchemaRowAsync(validatorSelectionInformation.ConnectorId,
              validatorSelectionInformation.SchemaKey))
          : new EntitySchemaFieldDefinitionConfiguration
              {ValidatorFactoryName = validatorSelectionInformation.SelectedValidatorName, FieldName = new ZenmeDor.GroupedNameValueCollectionKey(string.Empty) };
    }

    /// <summary>
    /// Builds the fallback form for validator names without a typed form. In edit mode it copies
    /// the stored row's values onto it.
    /// </summary>
    private async Task<ActionResult> DefaultEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      var fieldDefinitionInformation = new DefaultSchemaFieldDefinitionInformation
      {
        CustomSchemaConfiguration = null,
        ConnectorId = selectionInformation.ConnectorId,
        SchemaKey = selectionInformation.SchemaKey,
        Edit = selectionInformation.Edit,
        ValidatorName = selectionInformation.SelectedValidatorName
      };

      // KnownTypes is loaded only in this edit branch, so a new row's default form is built
      // without it.
      if (selectionInformation.Edit)
      {
        var row =
          await
            ConnectorClient.GetSchemaRowAsync(selectionInformation.ConnectorId, selectionInformation.SchemaKey);

        fieldDefinitionInformation.FieldName = row.FieldName.ToString();
        fieldDefinitionInformation.Key = row.Key;
        fieldDefinitionInformation.Required = row.Required;
        fieldDefinitionInformation.ReadOnly = row.ReadOnly;
        // The stored factory name replaces the selected name set above.
        fieldDefinitionInformation.ValidatorName = row.ValidatorFactoryName;

        fieldDefinitionInformation.KnownTypes =
          (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name);
      }

      return View("EntitySchemaDefaultValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// Builds the core form. In edit mode a generator fills it from the stored row; for a new row
    /// it is blank apart from the ids, the validator name and KnownTypes.
    /// </summary>
    private async Task<ActionResult> CoreEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      SchemaFieldDefinitionInformation fieldDefinitionInformation;

      if (selectionInformation.Edit)
      {
        var intermediateConfiguration =
          await
            TransformValidatorSelectionInformation(selectionInformation);

        fieldDefinitionInformation =
          _CoreInformationGenerator.Value.CreateComponent(intermediateConfiguration);
        // Edit is set after generation so the posted form routes back to an update, not an add.
        fieldDefinitionInformation.Edit = true;
      }
      else
      {

        fieldDefinitionInformation = new SchemaFieldDefinitionInformation
        {
          ConnectorId = selectionInformation.ConnectorId,
          Edit = selectionInformation.Edit,
          FieldName = string.Empty,
          ValidatorName = selectionInformation.SelectedValidatorName,
          SchemaKey = selectionInformation.SchemaKey,

          KnownTypes = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name)
        };
      }

      return View("CoreEntitySchemaValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// Time variant of the same builder. A new row starts with both bounds at TimeSpan.Zero.
    /// </summary>
    private async Task<ActionResult> TimeEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      TimeSchemaFieldDefinitionInformation fieldDefinitionInformation;

      if (selectionInformation.Edit)
      {
        var intermediateConfiguration =
          await TransformValidatorSelectionInformation(selectionInformation);

        fieldDefinitionInformation =
          _TimeRangedGenerator.Value.CreateComponent(intermediateConfiguration);
        // As in the core builder, the generated model is marked for update.
        fieldDefinitionInformation.Edit = true;
      }
      else
      {
        fieldDefinitionInformation = new TimeSchemaFieldDefinitionInformation
        {
          ConnectorId = selectionInformation.ConnectorId,
          Edit = selectionInformation.Edit,
          FieldName = string.Empty,
          ValidatorName = selectionInformation.SelectedValidatorName,
          SchemaKey = selectionInformation.SchemaKey,
          MaxValue = TimeSpan.Zero,
          MinValue = TimeSpan.Zero,

          KnownTypes = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name)
        };
      }

      return View("TimeSchemaValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// Timestamp variant. A new row starts with both bounds at the current local time.
    /// </summary>
    private async Task<ActionResult> TimestampEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      TimestampSchemaFieldDefinitionInformation fieldDefinitionInformation;

      if (selectionInformation.Edit)
      {
        var intermediateConfiguration =
          await TransformValidatorSelectionInformation(selectionInformation);

        fieldDefinitionInformation =
          _TimestampRangedGenerator.Value.CreateComponent(intermediateConfiguration);
        fieldDefinitionInformation.Edit = true;
      }
      else
      {
        fieldDefinitionInformation = new TimestampSchemaFieldDefinitionInformation
        {
          ConnectorId = selectionInformation.ConnectorId,
          Edit = selectionInformation.Edit,
          FieldName = string.Empty,
          ValidatorName = selectionInformation.SelectedValidatorName,
          SchemaKey = selectionInformation.SchemaKey,
          MaxValue = DateTime.Now,
          MinValue = DateTime.Now,

          KnownTypes = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name)
        };
      }

      return View("TimestampSchemaValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// Date variant. A new row starts, like the timestamp form, with both bounds at the current
    /// local time.
    /// </summary>
    private async Task<ActionResult> DateRangeEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      DateSchemaFieldDefinitionInformation fieldDefinitionInformation;

      if (selectionInformation.Edit)
      {
        var intermediateConfiguration =
          await TransformValidatorSelectionInformation(selectionInformation);

        fieldDefinitionInformation =
          _DateRangeGenerator.Value.CreateComponent(intermediateConfiguration);
        fieldDefinitionInformation.Edit = true;
      }
      else
      {
        fieldDefinitionInformation = new DateSchemaFieldDefinitionInformation
        {
          ConnectorId = selectionInformation.ConnectorId,
          Edit = selectionInformation.Edit,
          FieldName = string.Empty,
          ValidatorName = selectionInformation.SelectedValidatorName,
          SchemaKey = selectionInformation.SchemaKey,
          MaxValue = DateTime.Now,
          MinValue = DateTime.Now,

          KnownTypes = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name)
        };
      }

      return View("DateRangeEntitySchemaValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// Numeric range variant. For a new row it also sets InnerValueType from the validator name.
    /// </summary>
    private async Task<ActionResult> RangeEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      RangedSchemaFieldDefinitionInformation fieldDefinitionInformation;

      if (selectionInformation.Edit)
      {
        var intermediateConfiguration =
          await TransformValidatorSelectionInformation(selectionInformation);

        fieldDefinitionInformation =
          _RangedGenerator.Value.CreateComponent(intermediateConfiguration);
        fieldDefinitionInformation.Edit = true;
      }
      else
      {
        ValueType innerValueType;

        // The switch reads the raw selected name, so plain and .multi forms are both listed. For
        // example, "int.multi" gives ValueType.Int, and any unlisted name gives ValueType.Byte.
        switch (selectionInformation.SelectedValidatorName)
        {
          case "decimal":
          case "decimal.multi":
            innerValueType = ValueType.Decimal;
            break;

          case "int":
          case "int.multi":
            innerValueType = ValueType.Int;
            break;

          case "long":
          case "long.multi":
            innerValueType = ValueType.Long;
            break;

          case "double":
          case "double.multi":
            innerValueType = ValueType.Double;
            break;

          case "single":
          case "single.multi":
            innerValueType = ValueType.Single;
            break;

          case "short":
          case "short.multi":
            innerValueType = ValueType.Short;
            break;

          default:
            innerValueType = ValueType.Byte;
            break;
        }

        fieldDefinitionInformation = new RangedSchemaFieldDefinitionInformation
        {
          ConnectorId = selectionInformation.ConnectorId,
          Edit = selectionInformation.Edit,
          FieldName = string.Empty,
          ValidatorName = selectionInformation.SelectedValidatorName,
          SchemaKey = selectionInformation.SchemaKey,
          InnerValueType = innerValueType,

          KnownTypes = (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name)
        };
      }

      return View("RangeEntitySchemaValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// String max-length variant. A new row carries only the ids, the validator name and
    /// KnownTypes.
    /// </summary>
    private async Task<ActionResult> MaxLengthEntitySchemaValidator(ChooseValidatorViewInformation selectionInformation)
    {
      MaxLengthSchemaFieldDefinitionInformation fieldDefinitionInformation;

      if (selectionInformation.Edit)
      {
        var intermediateConfiguration =
          await TransformValidatorSelectionInformation(selectionInformation);

        fieldDefinitionInformation =
          _MaxLengthGenerator.Value.CreateComponent(intermediateConfiguration);
        fieldDefinitionInformation.Edit = true;
      }
      else
      {
        fieldDefinitionInformation = new MaxLengthSchemaFieldDefinitionInformation
        {
          ConnectorId = selectionInformation.ConnectorId,
          Edit = selectionInformation.Edit,
          FieldName = string.Empty,
          ValidatorName = selectionInformation.SelectedValidatorName,
          SchemaKey = selectionInformation.SchemaKey,
          KnownTypes =
            (await ConnectorClient.AvailableConnectorFieldDefinitionsAsync()).ToDictionary(pair => pair.Name)
        };
      }

      return View("MaxLengthSchemaValidator", fieldDefinitionInformation);
    }

    /// <summary>
    /// Shared by Enable and Disable. The remote error goes through the wrapper, and the user always
    /// returns to details.
    /// </summary>
    private async Task<ActionResult> ToggleEnabledState(Guid connectorId, Boolean state)
    {
      DisableCacheability();

      await HandleRemoteException(() => ConnectorClient.ToggleConnectorEnabledAsync(connectorId, state));

      return _RedirectToDetailsAction(connectorId);
    }

    /// <summary>
    /// Builds a blank timing form. A null count becomes 0, null hidden arrays become empty, and one
    /// empty exclusion row is added per requested count.
    /// </summary>
    private ActionResult CreateConnectorTiming(Guid connectorId, ConnectorTimingType timingType, int? currentDatesCount, int? currentDailyCount, RecurringTimeSpanViewInformation defaultRecurring, int[] hiddenDates = null, int[] hiddenDaily = null)
    {

      var viewInformation = new CreateConnectorScheduleViewInformation
      {
        ConnectorId = connectorId,
        TimingType = timingType,
        CurrentDailyCount = currentDailyCount ?? 0,
        CurrentDatesCount = currentDatesCount ?? 0,
        HiddenDailyTimings = hiddenDaily ?? new int[] { },
        HiddenDatesTimings = hiddenDates ?? new int[] { },
        RecurringTimeSpanViewInformation = defaultRecurring
      };

      // For example, currentDailyCount 2 adds two blank daily exclusion rows, and a null count
      // adds none.
      if (currentDailyCount.HasValue)
      {
        for (var i = 0; i < currentDailyCount.Value; i++)
        {
          viewInformation.EachDailyExclusionViewInformation.Add(new DailyExclusionViewInformation());
        }
      }
      if (currentDatesCount.HasValue)
      {
        for (var i = 0; i < currentDatesCount.Value; i++)
        {
          viewInformation.EachDatesExclusionViewInformation.Add(new DatesExclusionViewInformation());
        }
      }

      return View("CreateOrEditConnectorTiming", viewInformation);
    }

    /// <summary>
    /// Turns a submitted form into a schedule timing. Only the timing that matches
    /// BaseOccurrenceType is filled and the other three stay null. Day exclusions and expiry are
    /// kept only when selected, while daily and date exclusions are always converted, possibly to
    /// empty collections.
    /// </summary>
    private static ScheduleTimingInformation Convert(CreateScheduleViewInformation viewInformation)
    {
      var scheduleTimingInformation = new ScheduleTimingInformation
      {
        TimingId = viewInformation.TimingId,
        RecurringTimespanTiming =
          viewInformation.BaseOccurrenceType == BaseOccurrenceOptions.RecurringTimespan
            ? Convert(viewInformation.RecurringTimeSpanViewInformation)
            : null,
        RunOnceTiming =
          viewInformation.BaseOccurrenceType == BaseOccurrenceOptions.OnceOff
            ? Convert(viewInformation.OnceOffViewInformation)
            : null,
        DailyTiming =
          viewInformation.BaseOccurrenceType == BaseOccurrenceOptions.DailyAtTimeFromDate
            ? Convert(viewInformation.DailyAtTimeFromDateViewInformation)
            : null,
        WeeklyTiming =
          viewInformation.BaseOccurrenceType == BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate
            ? Convert(viewInformation.WeeklyOnDayAtTimeFromDateViewInformation)
            : null,
        DayExclusions = viewInformation.DayExclusionViewInformation.Selected
            ? viewInformation.DayExclusionViewInformation.DaysToExclude
            : null,
        DailyExclusions = Convert(viewInformation.EachDailyExclusionViewInformation),
        DatesExclusions = Convert(viewInformation.EachDatesExclusionViewInformation),
        Expiry = viewInformation.ExpiryTimingViewInformation.Selected ? Convert(viewInformation.ExpiryTimingViewInformation) : null,
        TimingState = viewInformation.TimingState
      };

      return scheduleTimingInformation;
    }

    /// <summary>
    /// Stores the interval as ticks; the default three minutes becomes 1,800,000,000.
    /// </summary>
    private static RecurringTimespanTimingInformation Convert(RecurringTimeSpanViewInformation viewInformation)
    {
      return new RecurringTimespanTimingInformation
      {
        StartFrom = viewInformation.StartFromDateTime,
        IncrementTicks = viewInformation.RecurringTimeSpanValue.Ticks
      };
    }

    private static RunOnceTimingInformation Convert(OnceOffViewInformation viewInformation)
    {
      return new RunOnceTimingInformation
      {
        RunTime = viewInformation.DateTime
      };
    }

    /// <summary>
    /// The time of day is derived from the start date. For example, a start at 08:30 gives
    /// 306,000,000,000 ticks.
    /// </summary>
    private static DailyTimingInformation Convert(DailyAtTimeFromDateViewInformation viewInformation)
    {
      return new DailyTimingInformation
      {
        StartFrom = viewInformation.StartFromDateTime,
        TimeOfDayTicks = viewInformation.StartFromDateTime.TimeOfDay.Ticks,
        NumberOfDays = viewInformation.NumberOfDaysValue
      };
    }

    /// <summary>
    /// The time of day comes from the start date in the same way as the daily timing, together with
    /// the chosen weekday and the week count.
    /// </summary>
    private static WeeklyTimingInformation Convert(WeeklyOnDayAtTimeFromDateViewInformation viewInformation)
    {
      return new WeeklyTimingInformation
      {
        StartFrom = viewInformation.StartFromDateTime,
        DayOfWeek = viewInformation.DayOfWeek,
        TimeOfDayTicks = viewInformation.StartFromDateTime.TimeOfDay.Ticks,
        NumberOfWeeks = viewInformation.NumberOfWeeksValue
      };
    }

    /// <summary>
    /// Converts each daily exclusion's start and end times to ticks and keeps the days it applies
    /// to.
    /// </summary>
    private static ObservableCollection<DailyExclusionTimingInformation> Convert(
      IEnumerable<DailyExclusionViewInformation> viewInformations)
    {
      return new ObservableCollection<DailyExclusionTimingInformation>(viewInformations.Select(
        viewInformation => new DailyExclusionTimingInformation
        {
          StartTimeTicks = viewInformation.StartTimeValue.Ticks,
          EndTimeTicks = viewInformation.EndTimeValue.Ticks,
          Days = viewInformation.DaysExclusionApplies
        }));
    }

    /// <summary>
    /// Copies each exclusion's start and end dates into a DateRange.
    /// </summary>
    private static ObservableCollection<DateRange> Convert(IEnumerable<DatesExclusionViewInformation> viewInformations)
    {
      return
        new ObservableCollection<DateRange>(viewInformations.Select(viewInformation => new DateRange
        {
          StartDate = viewInformation.StartDate,
          EndDate = viewInformation.EndDate
        }));
    }

    /// <summary>
    /// Expiry is only the chosen date and time; the caller decides whether it applies.
    /// </summary>
    private static DateTime? Convert(ExpiryTimingViewInformation viewInformation)
    {
      return viewInformation.ExpiryDateTime;
    }

    /// <summary>
    /// Shared submit path for both timing kinds. It validates, converts, saves through the supplied
    /// add-or-update delegate and redirects, or it redisplays the form.
    /// </summary>
    private async Task<ActionResult> CreateOrEditConnectorTiming(CreateConnectorScheduleViewInformation createTimingViewInformation, Func<Guid, ScheduleTimingInformation, bool, Task> timingUpdateMethod, int[] hiddenDates, int[] hiddenDaily)
    {
      // Errors are cleared before ModelState.IsValid is read, so whatever ClearErrors removes
      // cannot block the save.
      createTimingViewInformation.ClearErrors(ModelState);

      var connectorId = createTimingViewInformation.ConnectorId;

      if (ModelState.IsValid)
      {
        // Conversion runs inside the wrapper lambda, so a failure in Convert is handled like a
        // remote failure.
        var error = await HandleRemoteException(() =>
        {
          var timing = Convert(createTimingViewInformation);

          return timingUpdateMethod(connectorId, timing, createTimingViewInformation.EditMode);
        });

        // Only a null result from the wrapper leads to the details page; anything else falls
        // through and redisplays the form.
        if (error == null)
          return _RedirectToDetailsAction(connectorId);
      }

      // Hidden row indexes are restored from the request so the redisplayed form keeps them, with
      // null becoming empty.
      createTimingViewInformation.HiddenDailyTimings = hiddenDaily ?? new int[0];
      createTimingViewInformation.HiddenDatesTimings = hiddenDates ?? new int[0];

      return View("CreateOrEditConnectorTiming", createTimingViewInformation);
    }

    /// <summary>
    /// Loads a stored timing into the edit form. Counts posted by a form reload take precedence
    /// over the stored exclusion counts, and blank rows are added to reach them.
    /// </summary>
    private async Task<ActionResult> UpdateConnectorTiming(Guid connectorId, Guid? timingId, Func<Guid, Guid, Task<ScheduleTimingInformation>> timingRetrieval,
      ConnectorTimingType timingType, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      // Editing requires a timing id, and its absence throws a communication exception naming the
      // connector.
      if (!timingId.HasValue)
      {
        throw new ElmerioCommunicationException(
          string.Format(ConnectorControllerResources.UpdateTimingNullExceptionTemplate, connectorId));
      }

      var describedTiming = await timingRetrieval(connectorId, timingId.Value);

      var viewInformation = _CreateTimingTwoWayAdapter.Value.Transform(describedTiming);
      viewInformation.EditMode = true;
      viewInformation.TimingId = timingId.Value;
      viewInformation.TimingType = timingType;
      viewInformation.ConnectorId = connectorId;
      // For example, one stored daily exclusion with currentDailyCount 3 sets the count to 3, and
      // the loop below adds two blank rows. With a null count the stored count of 1 is kept.
      viewInformation.CurrentDailyCount = currentDailyCount ?? viewInformation.EachDailyExclusionViewInformation.Count;
      viewInformation.HiddenDailyTimings = hiddenDaily ?? new int[0];
      viewInformation.TimingState = describedTiming.TimingState;

      // The count is captured before the loop because adding rows changes Count. A posted count
      // smaller than the stored one adds nothing and removes nothing.
      var innerCurrentDailyCount = viewInformation.EachDailyExclusionViewInformation.Count;
      for (var i = 0; i < viewInformation.CurrentDailyCount - innerCurrentDailyCount; i++)
      {
        viewInformation.EachDailyExclusionViewInformation.Add(new DailyExclusionViewInformation());
      }

      viewInformation.CurrentDatesCount = currentDatesCount ?? viewInformation.EachDatesExclusionViewInformation.Count;
      var innerCurrentDatesCount = viewInformation.EachDatesExclusionViewInformation.Count;
      // Date exclusions are padded the same way, against their own captured count.
      for (var i = 0; i < viewInformation.CurrentDatesCount - innerCurrentDatesCount; i++)
      {
        viewInformation.EachDatesExclusionViewInformation.Add(new DatesExclusionViewInformation());
      }

      viewInformation.HiddenDatesTimings = hiddenDates ?? new int[0];

      return View("CreateOrEditConnectorTiming", viewInformation);
    }

    /// <summary>
    /// Edits a polling timing by passing the polling retrieval call into UpdateConnectorTiming.
    /// </summary>
    private async Task<ActionResult> UpdateConnectorPollingTiming(Guid connectorId, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      return await UpdateConnectorTiming(connectorId, timingId, (internalConnectorId, internalTimingId) => ConnectorClient.GetConnectorPollingTimingAsync(internalConnectorId, internalTimingId), ConnectorTimingType.Polling, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily);
    }

    /// <summary>
    /// Edits a get-all-entities timing by passing that retrieval call into UpdateConnectorTiming.
    /// </summary>
    private async Task<ActionResult> UpdateConnectorGetAllEntitiesTiming(Guid connectorId, Guid? timingId, int? currentDatesCount, int? currentDailyCount, int[] hiddenDates = null, int[] hiddenDaily = null)
    {
      return await UpdateConnectorTiming(connectorId, timingId, (internalConnectorId, internalTimingId) => ConnectorClient.GetConnectorGetAllEntitiesTimingAsync(internalConnectorId, internalTimingId), ConnectorTimingType.GetAllEntities, currentDatesCount, currentDailyCount, hiddenDates, hiddenDaily);
    }

    /// <summary>
    /// Projects schema rows into display rows, marking a row fixed when its field name is among the
    /// fixed schema keys. The result is a deferred query evaluated on enumeration.
    /// </summary>
    private static IEnumerable<EntitySchemaRowViewInformation> FormatRows(
      IEnumerable<EntitySchemaFieldDefinitionConfiguration> rows,
      ICollection<ZenmeDor.GroupedNameValueCollectionKey> fixedConnectorSchemaFields)
    {
      return
        rows.Select(
          configuration =>
            new EntitySchemaRowViewInformation
            {
              FieldName = configuration.FieldName,
              Id = configuration.Id,
              IsFixed = fixedConnectorSchemaFields.Contains(configuration.FieldName),
              Key = configuration.Key,
              ReadOnly = configuration.ReadOnly,
              Required = configuration.Required,
              ValidatorFactoryName = configuration.ValidatorFactoryName
            });
    }

    #endregion
  }
}
