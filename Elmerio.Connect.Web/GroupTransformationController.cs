/*
 * Runs the wizard pages that create, edit and display a group transformation on an adapter. Create
 * and Edit show a page for picking a relational connector. SubmitSelectedRelationshipConnector
 * loads that connector's schema and seeds the detail view. CreateOrEdit parses and validates the
 * relationships, builds the API configuration and adds or updates it through AdapterClient. Edit,
 * the edit branch of the submit step and Display read the stored configuration through
 * RetrieveConfiguration, and the private Populate overload maps it back onto the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using Elmerio.Connect.Web.Extensions;
using Elmerio.Connect.Web.Extensions.SiteMap;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.IdentityBroker.DataServices.Client;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Controller for group transformations, whose configuration joins adapter entities to the rows
    /// of a second, relational connector.
    /// </summary>
    public class GroupTransformationController : TransformationControllerBase
    {
        private readonly GroupTransformationInformationFactory _InformationFactory = new GroupTransformationInformationFactory();

        [ElmerioSiteNode("GroupTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // Create does no asynchronous work of its own, so its navigation result is wrapped in
            // a completed task to fit the override's Task return type; the lambda fills the
            // connector list before the SelectRelational view renders.
            return Task.FromResult(createInformation.NavigateToCreate<SelectRelationalConnectorViewInformation>(AdapterClient, Populate, view =>
            {
                // .Result blocks the request thread while the connector list loads.
                view.Connectors = ConnectorsByDisplayName(ConnectorClient.GetAllConnectorsAsync().Result);
            }, view => View("SelectRelational", view)));
        }

        [ElmerioSiteNode("GroupTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // Editing begins on the same connector selection page as creating, with the stored
            // configuration fetched first so the saved connector can be preselected.
            return await editInformation.NavigateToEdit<GroupTransformationExtendedInformation, SelectRelationalConnectorViewInformation>(
                 AdapterClient, Populate, async client =>
                     await RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
                 (config, view) =>
                 {
                     // Preselecting the stored connector means that submitting the page without a
                     // change keeps the current relationship connector.
                     view.ConnectorId = config.RelationshipConnectorId;
                     view.Connectors = ConnectorsByDisplayName(ConnectorClient.GetAllConnectorsAsync().Result);
                 },
                 view => View("SelectRelational", view));
        }

        /// <summary>
        /// Submits from the "Select Strategy" page and receives the basic information necessary to proceed to the appropriate edit page.
        /// </summary>
        /// <param name="incomingViewInformation">The incoming view information.</param>
        /// <returns>
        /// <see cref="ActionResult" />
        /// </returns>
        [HttpPost]
        [ElmerioSiteNode("GroupTransformationSubmitSelectedRelationshipConnector", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [ElmerioAuthorize(ElmerioRoles.IdentityBrokerAdministrator)]
        public async Task<ActionResult> SubmitSelectedRelationshipConnector(SelectRelationalConnectorViewInformation incomingViewInformation)
        {
            // The connector list is rebuilt before the SelectRelational view is shown again, so
            // the page has its options when it is redisplayed.
            if (!ModelState.IsValid) // If the client knows something I don't, and the model is in error, we must reload some values first.
            {
                // information refers to the same object as incomingViewInformation, so setting
                // Connectors here changes the model that is passed to the view.
                var information = incomingViewInformation;
                information.Connectors = ConnectorsByDisplayName(await ConnectorClient.GetAllConnectorsAsync());

                // Handle the client being uninformed & assist the client by repopulating at this point. 
                Populate(incomingViewInformation, AdapterClient, out var navigateToAdapter);
                return View("SelectRelational", incomingViewInformation);
            }

            // In edit mode the stored configuration is reloaded and mapped with the newly chosen
            // ConnectorId rather than the stored one, so a connector change is applied. In create
            // mode a fresh view is seeded with default values.
            return incomingViewInformation.EditMode ?
                await incomingViewInformation.NavigateToEdit<GroupTransformationExtendedInformation, GroupTransformationViewInformation>(AdapterClient, Populate, async client => await RetrieveConfiguration(client, incomingViewInformation.CoreDetails.AdapterId, incomingViewInformation.CoreDetails.TransformationId),
                    async (information, viewInformation) => await Populate(information, viewInformation, incomingViewInformation.ConnectorId),
                    view => View("CreateOrEdit", view)) :
                await incomingViewInformation.NavigateToCreate<GroupTransformationViewInformation>(AdapterClient, Populate, async view =>
                {
                    view.RelationalSchema = (await ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.ConnectorId)).FromRemoting();
                    view.RelationalSchemaTypes = Enumerable.ToDictionary((await ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.ConnectorId)), p => p.Key, p => p.Value);
                    view.JoinConnectorId = incomingViewInformation.ConnectorId;
                    // Seeds one relationship that pairs the first key field of the adapter schema
                    // with the first key field of the relational schema. For example, keys "id"
                    // and "memberId" give the single entry id -> memberId. First throws if either
                    // schema has no key fields.
                    view.Relationships.Text = new Dictionary<GroupedNameValueCollectionKey, GroupedNameValueCollectionKey> { { view.AdapterSchema.KeyFields.First().FieldName, view.RelationalSchema.KeyFields.First().FieldName } }.Serialize();
                    // New transformations start with no start or end key, zero offsets and local
                    // time.
                    view.DateRelationalInformation = new DateRelationalViewInformation
                    {
                        EndKey = null,
                        StartKey = null,
                        StartOffset = TimeSpan.Zero,
                        EndOffset = TimeSpan.Zero,
                        UseLocal = true
                    };
                    view.Distinct = true;
                },
                view => View("CreateOrEdit", view));
        }

        /// <summary>
        /// Only the Extended part of the remote configuration is returned, because that is the type
        /// that NavigateToEdit and NavigateToDisplay map onto views.
        /// </summary>
        private static async Task<GroupTransformationExtendedInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            return (await client.GetGroupTransformationConfigurationAsync(adapterId, transformationId)).Extended;
        }

        /// <summary>
        /// Provides the page that advanced users can enter transformation details directly.
        /// </summary>
        /// <param name="incomingViewInformation">The incoming view information.</param>
        /// <returns>
        /// <see cref="ActionResult" />
        /// </returns>
        [HttpPost]
        [ElmerioSiteNode("GroupTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [DynamicValueMapping("PreviousTransformationId", "CoreDetails.PreviousTransformationId")]
        [ElmerioAuthorize(ElmerioRoles.IdentityBrokerAdministrator)]
        public async Task<ActionResult> CreateOrEdit(GroupTransformationViewInformation incomingViewInformation)
        {
            // relationships stays null if parsing fails. The validation call below still runs with
            // that null value, and the saved configuration later turns null into an empty list.
            var relationships = default(IEnumerable<AttributeRelationshipsInformation>);
            try
            {
                // Deserialize runs inside the try, so its exceptions become a model error. Select
                // is deferred, though, so the AttributeRelationshipsInformation constructors run
                // only later, when the sequence is enumerated.
                relationships = incomingViewInformation.Relationships.Text.Deserialize().Select(
                    pair => new AttributeRelationshipsInformation(pair.Key, pair.Value));
            }
            catch (Exception exc)
            {
                ModelState.AddModelError("Relationships", exc.Message);
            }

            // A null result from HandleRemoteException is reported as a generic validation error
            // rather than being thrown to the caller.
            var validationResult = await HandleRemoteException(() => AdapterClient.ValidateRelationshipAsync(incomingViewInformation.CoreDetails.AdapterId, incomingViewInformation.JoinConnectorId, relationships));
            if (validationResult == null)
            {
                ModelState.AddModelError("Relationships", TransformationResources.JoinTransformationRelationshipValidationError);
            }
            else if (!validationResult.Result)
            {
                // Each failing pair is formatted as "source (type) -> relationship (type)" and the
                // pairs are joined with ", ", for example "mail (String) -> email (Int32)".
                var failedRelationships = string.Join(", ", validationResult.FailingRelationships.Select(
                            fail => $"{fail.SourceColumn} ({fail.SourceColumnType}) -> {fail.RelationshipColumn} ({fail.RelationshipColumnType})"));
                ModelState.AddModelError("Relationships", string.Format(TransformationResources.JoinTransformationRelationshipValidationFailed, failedRelationships));
            }

            // The relational schema is reloaded for JoinConnectorId so the redisplayed page can
            // list its columns. If Populate returns false, the user is sent to the adapter page
            // instead of the view.
            if (!ModelState.IsValid)
            {
                var viewInformation = incomingViewInformation;


                viewInformation.RelationalSchema = (await ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.JoinConnectorId)).FromRemoting();
                viewInformation.RelationalSchemaTypes = (await ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.JoinConnectorId)).ToDictionary(p => p.Key, p => p.Value);

                return !Populate(incomingViewInformation, AdapterClient, out var navigateToAdapter) ? navigateToAdapter() : View(incomingViewInformation);
            }

            // The SlidingDateWindow choice selects the sliding-date window type string, and any
            // other choice selects the default one. The date fields are copied either way. Offsets
            // are stored as ticks, so one hour becomes 36,000,000,000, and Populate converts them
            // back with TimeSpan.FromTicks.
            var windowApiInformation = new WindowApiInformation
            {
                WindowType = incomingViewInformation.WindowType == WindowType.SlidingDateWindow ? "Elmerio.Windows.SlidingDate" : "Elmerio.Windows.Default",
                DateWindow = new DateRelationalInformation
                {
                    UseLocal = incomingViewInformation.DateRelationalInformation.UseLocal,
                    Start = incomingViewInformation.DateRelationalInformation.StartKey,
                    End = incomingViewInformation.DateRelationalInformation.EndKey,
                    StartOffsetTicks = incomingViewInformation.DateRelationalInformation.StartOffset.Ticks,
                    EndOffsetTicks = incomingViewInformation.DateRelationalInformation.EndOffset.Ticks
                }
            };

            // The Filter flag chooses the string filter or the passthrough. The white list is
            // split on commas without trimming, so "a, b" gives "a" and " b", and a null list
            // gives an empty one. Populate joins the list back with ",".
            var filterApiInformation = new FilterApiInformation
            {
                FilterType = incomingViewInformation.Filter ? "Elmerio.EntityFilters.StringFilter" : "Elmerio.EntityFilters.Passthrough",
                FilteredField = incomingViewInformation.FilterField,
                SerializedWhiteList = incomingViewInformation.FilterWhiteList?.Split(',').ToList() ?? new List<string>()
            };

            // The view model is flattened into the API configuration; NavigateToCreateEdit
            // receives it through a closure so the same object serves both add and update.
            var information = new GroupTransformationApiInformation
            {
                Extended = new GroupTransformationExtendedInformation
                {
                    RelationshipConnectorId = incomingViewInformation.JoinConnectorId,
                    Relationships = relationships?.ToList() ?? new List<AttributeRelationshipsInformation>(),
                    Target = incomingViewInformation.Target,
                    GenerateDistinguishedNames = incomingViewInformation.GenerateDistinguishedNames,
                    DistinguishedNameTemplate = incomingViewInformation.Template,
                    DistinguishedNameAdapterId = incomingViewInformation.DnAdapterId,
                    Source = incomingViewInformation.Source,
                    Distinct = incomingViewInformation.Distinct,
                    Window = windowApiInformation,
                    Filter = filterApiInformation
                }
            };

            // NavigateToCreateEdit decides between the two delegates. Adding places the
            // transformation after previousTransformationId, while updating replaces the
            // transformation identified by transformationId.
            return await incomingViewInformation.NavigateToCreateEdit(
                AdapterClient, () => information,
                async (client, adapterId, previousTransformationId, configuration) =>
                    await client.AddGroupTransformationAsync(adapterId, previousTransformationId, configuration),
                async (client, adapterId, transformationId, configuration) =>
                    await client.UpdateGroupTransformationAsync(adapterId, transformationId, configuration),
                NavigateToAdapter);
        }


        /// <summary>
        /// The display method to be implemented by an <see cref="ITransformationController" />.
        /// </summary>
        /// <param name="displayInformation"> Information for retrieving the details. </param>
        /// <returns> A view to be displayed in the contextual panel. </returns>
        [HandleErrorPartialView]
        [ElmerioSiteNode("GroupTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // Display uses the connector id stored in the configuration itself, unlike the submit
            // step, which may pass a newly selected one.
            return await displayInformation.NavigateToDisplay<GroupTransformationExtendedInformation, GroupTransformationViewInformation>(
                AdapterClient,
                Populate, 
                async client =>
                    await RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), async (information, viewInformation) =>
                    {
                        await Populate(information, viewInformation, information.RelationshipConnectorId);
                    }, view => PartialView("Display", view));
        }
        /// <summary>
        /// Maps a stored configuration onto a detail view. The relationship connector id is a
        /// separate parameter so that a caller can substitute a different connector than the one in
        /// config.
        /// </summary>
        private async Task Populate(
            GroupTransformationExtendedInformation config,
            GroupTransformationViewInformation view,
            Guid relationshipConnectorId)
        {
            IEntitySchemaConfiguration relationshipSchema;
            IDictionary<GroupedNameValueCollectionKey, ValueType> relationshipsSchemaTypes;
            try
            {
                // The connector's display name, schema and schema types are fetched in one try
                // block, so a failure in any of them triggers the same fallback.
                var connector = await ConnectorClient.GetConnectorAsync(relationshipConnectorId);
                relationshipSchema = connector.SchemaConfiguration.FromRemoting();

                var schemaTypes = await ConnectorClient.GetConnectorSchemaTypesAsync(relationshipConnectorId);
                relationshipsSchemaTypes = schemaTypes.ToDictionary(p => p.Key, p => p.Value);

                view.GroupConnectorName = connector.DisplayName;
            }
            catch
            {
                // Any failure leaves an empty schema and type map, shows the connector's Guid as
                // its name and marks the connector as missing, so the view still renders. With an
                // empty schema, the relationship filter below drops every stored pair.
                relationshipSchema = new EntitySchemaConfiguration();
                relationshipsSchemaTypes = new Dictionary<GroupedNameValueCollectionKey, ValueType>();
                view.GroupConnectorName = relationshipConnectorId.ToString();
                view.GroupConnectorExists = false;
            }

            view.RelationalSchema = relationshipSchema;
            view.RelationalSchemaTypes = relationshipsSchemaTypes;

            view.JoinConnectorId = relationshipConnectorId;
            // A null Target is shown as an empty string.
            view.Target = config.Target?.ToString() ?? string.Empty;

            // Filter fields are set only for the string filter type. For any other filter type,
            // Filter, FilterField and FilterWhiteList keep the values they already had on the
            // view.
            if (config.Filter.FilterType == "Elmerio.EntityFilters.StringFilter")
            {
                view.Filter = true;
                view.FilterField = config.Filter.FilteredField?.ToString() ?? string.Empty;
                view.FilterWhiteList = string.Join(",", config.Filter.SerializedWhiteList);
            }

            // Window
            if (config.Window.WindowType == "Elmerio.Windows.SlidingDate")
            {
                view.WindowType = WindowType.SlidingDateWindow;
                // Start and End are read through ValueName; CreateOrEdit fills them from StartKey
                // and EndKey, so a sliding window round-trips through the two methods.
                view.DateRelationalInformation.EndKey = config.Window.DateWindow.End.ValueName;
                view.DateRelationalInformation.EndOffset = TimeSpan.FromTicks(config.Window.DateWindow.EndOffsetTicks);
                view.DateRelationalInformation.StartKey = config.Window.DateWindow.Start.ValueName;
                view.DateRelationalInformation.StartOffset = TimeSpan.FromTicks(config.Window.DateWindow.StartOffsetTicks);
                view.DateRelationalInformation.UseLocal = config.Window.DateWindow.UseLocal;
            }
            else
            {
                view.WindowType = WindowType.NoFilter;
            }

            view.Distinct = config.Distinct;

            // The assignment copies the flag onto the view and also decides the branch. A
            // distinguished-name template and adapter are shown only when generation is on, and
            // Source is shown otherwise.
            if (view.GenerateDistinguishedNames = config.GenerateDistinguishedNames)
            {
                view.Template = config.DistinguishedNameTemplate;
                view.DnAdapterId = config.DistinguishedNameAdapterId;
            }
            else view.Source = config.Source.ToString();

            // Relationships whose column is no longer in the relationship schema are dropped
            // before serialising. For example, stored id -> memberId and mail -> email, with no
            // email column in the schema, leave only id -> memberId. ToDictionary throws if two
            // pairs share a source column.
            view.Relationships.Text = new Dictionary<GroupedNameValueCollectionKey, GroupedNameValueCollectionKey>(
                config.Relationships.Where(
                        pair => relationshipSchema.ContainsKey(pair.RelationshipColumn))
                    .ToDictionary(pair => pair.SourceColumn, pair => pair.RelationshipColumn)).Serialize();
        }
    }
}
