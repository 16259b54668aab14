/*
 * Drives the multistep web screens that configure a join transformation, which links an adapter's
 * entities to the entities of a chosen relational connector. Create and Edit first show the
 * SelectRelational view with the connector list. SubmitSelectedRelationshipConnector then opens
 * the CreateOrEdit form, filled with defaults for a new transformation or with the stored
 * configuration in edit mode. CreateOrEdit checks the posted mappings, relationships and date
 * window, asks the adapter service to validate the relationships, and then adds or updates the
 * transformation before returning to the adapter. The private Populate turns a stored
 * configuration into form fields for Edit and Display, and all actions use the inherited adapter
 * and connector clients.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Dynamic;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Extensions.SiteMap;
    using ZenmeDor;
    using ZenmeDor.Api;
    using ZenmeDor.Collections;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Connect.Web.Extensions;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Controller to set up a join transform
    /// </summary>
    public class JoinTransformationController : TransformationControllerBase
    {
        /// <summary>
        /// Represents the default distinguished name target
        /// </summary>
        private const string DistinguishedNameDefaultTarget = "DistinguishedName";

        #region Actions

        /// <summary>
        /// This action sets up a Create in ViewInformation as part of a multistep process when necessary.
        /// </summary>
        /// <param name="createInformation">
        /// The information required to setup a Create.
        /// </param>
        /// <returns>
        /// An ActionResult that allows the user to setup a Create.
        /// </returns>
        [ElmerioSiteNode("JoinTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
        {
            // The create helper takes synchronous callbacks, so its ActionResult is wrapped in an
            // already completed task; the callback fills the connector list the first step chooses
            // from.
            return Task.FromResult(
                this.NavigateToCreate<SelectRelationalConnectorViewInformation>(
                    createInformation,
                    this.AdapterClient,
                    this.Populate,
                    view =>
                    {
                        // .Result blocks until the connector list arrives.
                        view.Connectors = ConnectorsByDisplayName(this.ConnectorClient.GetAllConnectorsAsync().Result);
                    },
                    view => this.View("SelectRelational", view)));
        }

        /// <summary>
        /// This action sets up an Edit in ViewInformation as part of a multistep process when necessary.
        /// </summary>
        /// <param name="editInformation">
        /// The information required to setup an Edit.
        /// </param>
        /// <returns>
        /// An ActionResult that allows the user to setup an Edit.
        /// </returns>
        [ElmerioSiteNode("JoinTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // Loads the saved join configuration through RetrieveConfiguration so the first step
            // can show the stored relationship connector already selected.
            return await this.NavigateToEdit<JoinTransformationExtendedInformation, SelectRelationalConnectorViewInformation>(
                editInformation,
                this.AdapterClient,
                this.Populate,
                client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
                (config, view) =>
                {
                    // Preselects the connector saved in the configuration so that, on an unchanged
                    // submit, the form keeps pointing at the same connector.
                    view.ConnectorId = config.RelationshipConnectorId;
                    view.Connectors = ConnectorsByDisplayName(this.ConnectorClient.GetAllConnectorsAsync().Result);
                },
                view => this.View("SelectRelational", view));
        }

        /// <summary>
        /// This action sets up a Create step two in ViewInformation as part of a multistep process when necessary.
        /// </summary>
        /// <param name="incomingViewInformation">
        /// The information required to setup a Create step two.
        /// </param>
        /// <returns>
        /// An ActionResult that allows the user to setup a Create step two.
        /// </returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.ResourceAdministrator)]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [ElmerioSiteNode("JoinTransformationSubmitSelectedRelationshipConnector", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public async Task<ActionResult> SubmitSelectedRelationshipConnector(SelectRelationalConnectorViewInformation incomingViewInformation)
        {
            // On a failed model binding the first step is shown again; the connector list is not
            // rebuilt from the post, so it is fetched again here.
            if (!this.ModelState.IsValid)
            {
                SelectRelationalConnectorViewInformation view = incomingViewInformation;

                view.Connectors = ConnectorsByDisplayName(await this.ConnectorClient.GetAllConnectorsAsync());


                // Fills the adapter-side parts of the view through the inherited Populate overload
                // before the SelectRelational view is returned.
                this.Populate(incomingViewInformation, this.AdapterClient, out Func<ActionResult> populateViewAction);

                return this.View("SelectRelational", incomingViewInformation);
            }

            // In edit mode the stored configuration is loaded, but the connector id just posted is
            // passed to Populate, so picking another connector loads that connector's schema while
            // keeping the saved settings.
            if (incomingViewInformation.EditMode)
            {
                return await this.NavigateToEdit<JoinTransformationExtendedInformation, JoinTransformationViewInformation>(
                    incomingViewInformation,
                    this.AdapterClient,
                    this.Populate,
                    client => RetrieveConfiguration(client, incomingViewInformation.CoreDetails.AdapterId, incomingViewInformation.CoreDetails.TransformationId),
                    (information, viewInformation) => this.Populate(information, viewInformation, incomingViewInformation.ConnectorId),
                    view => this.View("CreateOrEdit", view));
            }
            
            // For a new transformation every form field is filled with defaults built from the
            // chosen connector's schema.
            return await this.NavigateToCreate<JoinTransformationViewInformation>(
                incomingViewInformation,
                this.AdapterClient,
                this.Populate,
                async view =>
                {
                    // The connector schema comes back in remoting form and is converted with
                    // FromRemoting before the view and the default mappings use it.
                    RemotingEntitySchemaConfiguration relationalSchemaMetadata = await ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.ConnectorId);
                    IEntitySchemaConfiguration relationalSchema = relationalSchemaMetadata.FromRemoting();
                    view.RelationshipSchema = relationalSchema;

                    // Field types are kept as a key-to-type dictionary; ToDictionary throws if the
                    // service returns the same key twice.
                    ObservableCollection<SchemaFieldTypePair> relationalSchemaTypes = await ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.ConnectorId);
                    IEnumerable<SchemaFieldTypePair> relationalSchemaTypePairs = relationalSchemaTypes;
                    view.RelationshipSchemaTypes = relationalSchemaTypePairs.ToDictionary(p => p.Key, p => p.Value);

                    // New transformations start with the default distinguished name target,
                    // without mapping the relationship's distinguished name, and with the default
                    // template.
                    view.DistinguishedNameTarget = DistinguishedNameDefaultTarget;
                    view.MapRelationshipDistinguishedName = false;
                    view.Template = TemplateDistinguishedName.DefaultTemplate;
                    view.RelationshipConnectorId = incomingViewInformation.ConnectorId;

                    // The default mappings map each grouped key of the relationship schema to
                    // itself, so a schema with keys Name and Mail gives Name→Name and Mail→Mail,
                    // serialized into the text field.
                    view.Mappings.Text =
                        (relationalSchema.GroupedKeys.ToDictionary(pair => pair, pair => pair))
                        .Serialize();
                    // The default relationship joins the first key field of the adapter schema to
                    // the first key field of the relationship schema; First throws if either
                    // schema has no key fields.
                    view.Relationships.Text = new Dictionary<GroupedNameValueCollectionKey, GroupedNameValueCollectionKey>
                    {
                        {
                            view.AdapterSchema.KeyFields.First().FieldName,
                            view.RelationshipSchema.KeyFields.First().FieldName
                        }
                    }.Serialize();
                    // New transformations start with the First selection, no window filter, and a
                    // standard date window whose keys are empty and whose offsets are zero in
                    // local time.
                    view.SelectionType = SelectionType.First;
                    view.WindowType = WindowType.NoFilter;
                    view.DateRelationalWindowType = DateRelationalType.Standard;
                    view.DateRelationalInformation = new DateRelationalViewInformation
                    {
                        EndKey = null,
                        StartKey = null,
                        StartOffset = TimeSpan.Zero,
                        EndOffset = TimeSpan.Zero,
                        UseLocal = true
                    };
                    // Priority selection starts switched off, with no key and an empty list of
                    // values.
                    view.PrioritySelectionInformation =
                        new PrioritySelectionViewInformation
                        {
                            PriorityKey = null,
                            DefinePriorityStructure = false,
                            PriorityValues = string.Empty
                        };
                },
                view => this.View("CreateOrEdit", view));

        }

        /// <summary>
        /// This action sets up a details screen as part of a multistep process when necessary.
        /// </summary>
        /// <param name="displayInformation">
        /// The information required to setup a details screen.
        /// </param>
        /// <returns>
        /// An ActionResult that allows the user to setup a details screen.
        /// </returns>
        [HandleErrorPartialView]
        [ElmerioSiteNode("JoinTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
        {
            // Display reads the connector id from the stored configuration itself, because nothing
            // is posted to choose one.
            return await this.NavigateToDisplay<JoinTransformationExtendedInformation, JoinTransformationViewInformation>(
                displayInformation,
                this.AdapterClient,
                this.Populate,
                client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId),
                (information, viewInformation) => this.Populate(information, viewInformation, information.RelationshipConnectorId),
                view => this.PartialView("Display", view));
        }

        /// <summary>
        /// This action sets up either a Create or an Edit process.
        /// </summary>
        /// <param name="incomingViewInformation">
        /// The information required to setup a Create or Edit.
        /// </param>
        /// <returns>
        /// An ActionResult that allows the user to setup a Create or Edit.
        /// </returns>
        [HttpPost]
        [ElmerioAuthorize(ElmerioRoles.ResourceAdministrator)]
        [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
        [DynamicValueMapping("PreviousTransformationId", "CoreDetails.PreviousTransformationId")]
        [ElmerioSiteNode("JoinTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public async Task<ActionResult> CreateOrEdit(JoinTransformationViewInformation incomingViewInformation)
        {
            // Both stay null when their text fails to deserialize; ToApiInformation then falls
            // back to empty lists.
            IEnumerable<AttributeRelationshipsInformation> relationships = null;
            IEnumerable<AttributeMappingInformation> mappings = null;

            // try to deserialize the mappings to help pick problems up faster
            try
            {
                // Parse failures of the mappings text are recorded as a model error on the
                // Mappings field instead of ending the request, so the form can be shown again
                // with the message.
                mappings = incomingViewInformation.Mappings.Text.Deserialize().Select(
                    pair => 
                        new AttributeMappingInformation(pair.Key, pair.Value));
            }
            catch (Exception ex)
            {
                this.ModelState.AddModelError(
                    "Mappings",
                    ex.Message);
            }

            // try to deserialize the relationships to help pick problems up faster
            try
            {
                // ToArray builds every AttributeRelationshipsInformation inside the try, so a
                // failure in building them is also caught and reported on Relationships.
                relationships = incomingViewInformation.Relationships.Text
                    .Deserialize().Select(
                        pair => 
                            new AttributeRelationshipsInformation(
                                pair.Key, 
                                pair.Value)).ToArray();
            }
            catch (Exception ex)
            {
                this.ModelState.AddModelError(
                    "Relationships",
                    ex.Message);
            }

            // The adapter service checks the relationship column pairs against the adapter and
            // connector; if the remote call fails, HandleRemoteException returns the null fallback
            // given here.
            RelationshipValidationResult validation =
                (await HandleRemoteException(
                    () => AdapterClient.ValidateRelationshipAsync(
                        incomingViewInformation.CoreDetails.AdapterId,
                        incomingViewInformation.RelationshipConnectorId,
                        relationships),
                    (RelationshipValidationResult)null));

            // A null result means the remote check could not run, and it is reported with a
            // generic relationship validation error.
            if (validation == null)
            {
                ModelState.AddModelError(
                    "Relationships",
                    TransformationResources.JoinTransformationRelationshipValidationError);
            }
            else if (!validation.Result)
            {
                // Each failing pair becomes "source (type) -> relationship column (type)", joined
                // with commas; for example "Id (Int32) -> PersonId (String), Mail (String) ->
                // Email (Guid)".
                string message = string.Join(", ", validation.FailingRelationships.Select(fail =>
                    $"{fail.SourceColumn} ({fail.SourceColumnType}) -> {fail.RelationshipColumn} ({fail.RelationshipColumnType})"));

                ModelState.AddModelError(
                    "Relationships",
                    string.Format(TransformationResources.JoinTransformationRelationshipValidationFailed, message));
            }
                

            // Local function handed to NavigateToCreateEdit, which calls it only when the save
            // goes ahead; it captures the parsed mappings and relationships from above.
            JoinTransformationApiInformation ToApiInformation()
            {
                // The factory turns the view's window and selection fields into the API window and
                // selection objects.
                JoinTransformationWindowSelectionFactory factory = new JoinTransformationWindowSelectionFactory();

                WindowApiInformation window = factory.TransformWindow(incomingViewInformation);
                SelectionApiInformation selection = factory.TransformSelection(incomingViewInformation);

                // Only the Extended part is set here; the core details of the transformation are
                // handled by NavigateToCreateEdit.
                JoinTransformationApiInformation information = new JoinTransformationApiInformation
                {
                    Extended = new JoinTransformationExtendedInformation
                    {
                        RelationshipConnectorId = incomingViewInformation.RelationshipConnectorId,
                        MapRelationshipDistinguishedName = incomingViewInformation.MapRelationshipDistinguishedName,
                        DistinguishedNameTarget = incomingViewInformation.DistinguishedNameTarget,
                        Template = incomingViewInformation.Template,
                        DnAdapterId = incomingViewInformation.DnAdapterId,
                        Mappings = mappings?.ToList() ?? new List<AttributeMappingInformation>(),
                        Relationships = relationships?.ToList() ?? new List<AttributeRelationshipsInformation>(),
                        Window = window,
                        Selection = selection
                    }
                };

                return information;
            }

            // A sliding date window needs both a start and an end field; each missing one gets its
            // own error keyed by its property path so the form marks that input.
            if (incomingViewInformation.WindowType == WindowType.SlidingDateWindow)
            {
                // validate the window
                if (string.IsNullOrEmpty(incomingViewInformation.DateRelationalInformation.StartKey))
                {
                    this.ModelState.AddModelError("DateRelationalInformation.StartKey", TransformationResources.JoinTransformationControllerMissingStartFieldMessage);
                }

                if (string.IsNullOrEmpty(incomingViewInformation.DateRelationalInformation.EndKey))
                {
                    this.ModelState.AddModelError("DateRelationalInformation.EndKey", TransformationResources.JoinTransformationControllerMissingEndFieldMessage);
                }
            }

            // If any check above failed, the relationship schema and field types are fetched again
            // from the posted connector and set on the view before it is shown again.
            if (!this.ModelState.IsValid)
            {
                JoinTransformationViewInformation view = incomingViewInformation;
                RemotingEntitySchemaConfiguration relationshipSchemaMetadata =
                    await this.ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.RelationshipConnectorId);
                IEntitySchemaConfiguration relationshipSchema =
                    relationshipSchemaMetadata.FromRemoting();

                view.RelationshipSchema = relationshipSchema;

                ObservableCollection<SchemaFieldTypePair> relationshipSchemaTypes =
                    await this.ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.RelationshipConnectorId);
                IEnumerable<SchemaFieldTypePair> relationshipSchemaTypePairs = relationshipSchemaTypes;

                view.RelationshipSchemaTypes = relationshipSchemaTypePairs.ToDictionary(p => p.Key, p => p.Value);

                // If the inherited Populate cannot fill the adapter parts, the result it supplies
                // is returned instead of the form.
                if (!this.Populate(incomingViewInformation, this.AdapterClient, out Func<ActionResult> populateViewAction))
                {
                    return populateViewAction();
                }

                return this.View("CreateOrEdit", incomingViewInformation);
            }

            // After a successful save, control returns to the details page of the owning adapter.
            ActionResult TransformationNavigation(Guid adapterId)
            {
                return NavigateToAdapter(adapterId);
            }

            // NavigateToCreateEdit receives both an add and an update delegate and calls one of
            // them with the configuration from ToApiInformation.
            return await this.NavigateToCreateEdit(
                incomingViewInformation,
                this.AdapterClient,
                ToApiInformation,
                (client, adapterId, previousTransformationId, configuration) =>
                {
                    return client.AddJoinTransformationAsync(
                        adapterId,
                        previousTransformationId,
                        configuration);
                },
                (client, adapterId, transformationId, configuration) => 
                    client.UpdateJoinTransformationAsync(
                        adapterId, 
                        transformationId, 
                        configuration),
                TransformationNavigation);
        }

        #endregion

        #region Privates

        /// <summary>
        /// Retrieves a transformation configuration.
        /// </summary>
        /// <param name="client">
        /// The identity broker client used to retrieve a transformation configuration.
        /// </param>
        /// <param name="adapterId">
        /// The parent adapters unique Id.
        /// </param>
        /// <param name="transformationId">
        /// The transformations unique Id.
        /// </param>
        /// <returns>
        /// A JoinTransformationExtendedInformation object that describes the configuration.
        /// </returns>
        private static async Task<JoinTransformationExtendedInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
        {
            // Fetches the full stored join transformation and keeps only its Extended part, which
            // holds the connector, mappings, window and selection.
            TransformationApiInformation<JoinTransformationExtendedInformation> configuration =
                await client.GetJoinTransformationConfigurationAsync(adapterId, transformationId);

            return configuration.Extended;
        }

        /// <summary>
        /// Populate the view with the necessary fields.
        /// </summary>
        /// <param name="configuration">
        /// The configuration of the join transformation to use to populate the view.
        /// </param>
        /// <param name="incomingViewInformation">
        /// The view we are populating.
        /// </param>
        private async Task Populate(JoinTransformationExtendedInformation configuration, JoinTransformationViewInformation incomingViewInformation, Guid relationshipConnectorId)
        {
            // Both are set either from the live connector or, when the connector no longer exists,
            // to empty placeholders, so later steps always have a schema to filter against.
            IEntitySchemaConfiguration relationalSchema;
            IDictionary<GroupedNameValueCollectionKey, ValueType> relationalSchemaTypes;
            try
            {
                // The connector's display name is shown on the form, and its schema comes from the
                // same connector record.
                BasicConnectorInformation connector = await this.ConnectorClient.GetConnectorAsync(relationshipConnectorId);
                incomingViewInformation.JoinConnectorName = connector.DisplayName;

                relationalSchema = connector.SchemaConfiguration.FromRemoting();

                ObservableCollection<SchemaFieldTypePair> connectorSchemaTypes =
                    await this.ConnectorClient.GetConnectorSchemaTypesAsync(relationshipConnectorId);

                relationalSchemaTypes = connectorSchemaTypes.ToDictionary(p => p.Key, p => p.Value);
            }
            catch
            {
                // A connector that is still listed failed for another reason, so the error is
                // passed on rather than shown as a missing connector.
                if ((await this.ConnectorClient.GetAllConnectorsAsync()).Any(c => c.ConnectorId == relationshipConnectorId))
                {
                    throw;
                }

                // A connector that is no longer listed is shown as missing, with its id in place
                // of its name and an empty schema and type map.
                incomingViewInformation.JoinConnectorExists = false;
                incomingViewInformation.JoinConnectorName = relationshipConnectorId.ToString();
                relationalSchema = new EntitySchemaConfiguration();
                relationalSchemaTypes = new Dictionary<GroupedNameValueCollectionKey, ValueType>();
            }
            
            incomingViewInformation.RelationshipSchema = relationalSchema;
            incomingViewInformation.RelationshipSchemaTypes = relationalSchemaTypes;

            // A configuration with no selection type gets one looked up from the upgrade table by
            // the transformation type in the view's core details.
            if (string.IsNullOrWhiteSpace(configuration.Selection.SelectionType))
            {
                configuration.Selection.SelectionType = JoinTransformationGeneratorUpgrade.LegacyTransformationFactoryNameToSelection[
                    incomingViewInformation.CoreDetails.TransformationType];
            }

            // A blank window type is filled the same way from the upgrade table.
            if (string.IsNullOrWhiteSpace(configuration.Window.WindowType))
            {
                configuration.Window.WindowType = JoinTransformationGeneratorUpgrade.LegacyTransformationFactoryNameToWindow[
                    incomingViewInformation.CoreDetails.TransformationType];
            }
            


            // A null distinguished name target is shown as an empty string.
            incomingViewInformation.DistinguishedNameTarget = configuration.DistinguishedNameTarget?.ToString() ?? string.Empty;
            incomingViewInformation.MapRelationshipDistinguishedName = configuration.MapRelationshipDistinguishedName;
            incomingViewInformation.Template = configuration.Template;
            incomingViewInformation.DnAdapterId = configuration.DnAdapterId;
            incomingViewInformation.RelationshipConnectorId = relationshipConnectorId;

            // Only mappings whose source column exists in the relationship schema are kept; with a
            // missing connector the schema is empty, so the text becomes an empty serialized map.
            incomingViewInformation.Mappings.Text =
                (configuration.Mappings
                    .Where(pair => relationalSchema.ContainsKey(pair.SourceColumn.ToString()))
                    .ToDictionary(pair => pair.SourceColumn, pair => pair.TargetColumn))
                .Serialize();
            // Relationships are kept only when their relationship column exists in the schema, and
            // they are keyed by source column, so two pairs with the same source column make
            // ToDictionary throw.
            incomingViewInformation.Relationships.Text =
                (configuration.Relationships
                    .Where(pair => relationalSchema.ContainsKey(pair.RelationshipColumn.ToString()))
                    .ToDictionary(pair => pair.SourceColumn, pair => pair.RelationshipColumn))
                .Serialize();

            // A date window is shown only when the window type is not the default and a date
            // window is stored; otherwise the view falls back to no filter.
            if (configuration.Window.WindowType != "Elmerio.Windows.Default" && configuration.Window.DateWindow != null)
            {
                incomingViewInformation.WindowType = WindowType.SlidingDateWindow;
                // Offsets are stored as ticks, so 864000000000 ticks becomes a one-day offset; a
                // missing start or end field becomes an empty key.
                incomingViewInformation.DateRelationalInformation = new DateRelationalViewInformation
                {
                    EndKey = configuration.Window.DateWindow.End?.ValueName ?? string.Empty,
                    EndOffset = TimeSpan.FromTicks(configuration.Window.DateWindow.EndOffsetTicks),
                    StartKey = configuration.Window.DateWindow.Start?.ValueName ?? string.Empty,
                    StartOffset = TimeSpan.FromTicks(configuration.Window.DateWindow.StartOffsetTicks),
                    UseLocal = configuration.Window.DateWindow.UseLocal
                };

                // Maps the stored window type name to the form's date window kind; a name not
                // listed leaves DateRelationalWindowType unchanged.
                switch (configuration.Window.WindowType)
                {
                    case "Elmerio.Windows.SlidingDate":
                        incomingViewInformation.DateRelationalWindowType = DateRelationalType.Standard;
                        break;
                    case "Elmerio.Windows.NextPlacement":
                        incomingViewInformation.DateRelationalWindowType = DateRelationalType.NextPlacement;
                        break;
                    case "Elmerio.Windows.Recent":
                        incomingViewInformation.DateRelationalWindowType = DateRelationalType.Recent;
                        break;
                    case "Elmerio.Windows.Relevant":
                        incomingViewInformation.DateRelationalWindowType = DateRelationalType.Relevant;
                        break;
                }
            }
            else
            {
                // The no-filter branch clears the date fields so values from an earlier view are
                // not shown.
                incomingViewInformation.DateRelationalInformation = new DateRelationalViewInformation();
                incomingViewInformation.WindowType = WindowType.NoFilter;
            }


            // Only the priority selection type carries extra settings; any other stored type is
            // shown as First.
            if (configuration.Selection.SelectionType == "Elmerio.Selections.Priority")
            {
                incomingViewInformation.SelectionType = SelectionType.Priority;
                // Priority values are joined with commas for the text field, so values High and
                // Low become "High,Low"; a null priority key is shown as empty.
                incomingViewInformation.PrioritySelectionInformation = new PrioritySelectionViewInformation
                {
                    DefinePriorityStructure = configuration.Selection.PrioritySelection.OrderedPriority,
                    PriorityKey = configuration.Selection.PrioritySelection.PriorityKey?.ToString() ?? string.Empty,
                    PriorityValues = string.Join(",", configuration.Selection.PrioritySelection.Values),
                    ExcludeNonPriorityItems = configuration.Selection.PrioritySelection.ExcludeNonPriorityItems
                };
            }
            else
            {
                incomingViewInformation.SelectionType = SelectionType.First;
                // A fresh priority object is set so the form always has a priority section to bind
                // to, even when priority selection is not used.
                incomingViewInformation.PrioritySelectionInformation = new PrioritySelectionViewInformation();
            }
        }

        #endregion
    }
}
