/*
 * Runs a two-step form for creating, editing and showing a foreign multivalue group transformation
 * on an adapter. Create and Edit show the "SelectRelational" view so the user can pick a
 * relationship connector. SubmitSelectedConnector loads that connector's schema and schema types
 * and opens the "CreateOrEdit" view. In edit mode that view is filled from the stored
 * configuration; otherwise it gets defaults. CreateOrEdit turns the posted view back into a
 * configuration and hands it to add or update calls on the adapter client. RetrieveConfiguration
 * is the shared loader used by Edit, Display and the edit branch of SubmitSelectedConnector.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;

    public class ForeignMultiValueGroupTransformationController
        : TransformationControllerBase
    {
        private readonly Elmerio.Product.IdentityBroker.MembershipListEntityTransformationInformationFactory _InformationFactory = new Elmerio.Product.IdentityBroker.MembershipListEntityTransformationInformationFactory();

        [ZenmeDor.Web.ElmerioSiteNode("ForeignMultiValueGroupTransformationCreate", typeof(Elmerio.Connect.Web.Extensions.SiteMap.IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
        public override Task<ActionResult> Create(
            CreateTransformationInformation createInformation)
        {
            // The connector list is fetched inside the callback with a blocking .Result, so the
            // whole navigation runs synchronously and Create builds its ActionResult without
            // awaiting anything.
            var result = createInformation.NavigateToCreate<SelectRelationalConnectorViewInformation>(
                this.AdapterClient,
                this.Populate,
                view => 
                    {
                        // Connectors are keyed by display name; a display name shared by several
                        // connectors also carries the connector id so that each key stays unique.
                        view.Connectors =
                            ConnectorsByDisplayName(this.ConnectorClient.GetAllConnectorsAsync().Result);
                }, view => this.View("SelectRelational", view));

            // The result is already complete here, so it is only wrapped to match the asynchronous
            // signature of the base method.
            return Task.FromResult(result);
        }

        /// <inheritdoc />
        [ZenmeDor.Web.ElmerioSiteNode("ForeignMultiValueGroupTransformationEdit", typeof(Elmerio.Connect.Web.Extensions.SiteMap.IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
        {
            // The stored configuration supplies the connector id, so the selection view opens with
            // the connector already in use chosen. The connector list is still rebuilt from every
            // connector the connector client returns.
            return await editInformation.NavigateToEdit<Elmerio.Product.IdentityBroker.MultivalueGroupTransformationExtendedInformation, SelectRelationalConnectorViewInformation>(
                this.AdapterClient,
                this.Populate,
                client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
                (config, view) =>
                    {
                        view.ConnectorId = config.RelationshipConnectorId;
                        view.Connectors =
                            ConnectorsByDisplayName(this.ConnectorClient.GetAllConnectorsAsync().Result);
                    }, view => this.View("SelectRelational", view));
        }

        /// <inheritdoc />
        [ZenmeDor.Web.HandleErrorPartialView]
        [ZenmeDor.Web.ElmerioSiteNode("ForeignMultiValueGroupTransformationDisplay", typeof(Elmerio.Connect.Web.Extensions.SiteMap.IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        public override async Task<PartialViewResult> Display(
            DisplayTransformationInformation displayInformation)
        {
            // Copies the stored configuration into a read-only partial view. The callback must
            // return a Task, so Task.FromResult(0) ends it with no further asynchronous work.
            return await displayInformation.NavigateToDisplay
                <Elmerio.Product.IdentityBroker.MultivalueGroupTransformationExtendedInformation, ForeignMultiValueGroupTransformationViewInformation>(
                this.AdapterClient,
                this.Populate,
                client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId),
                (config, view) =>
                    {
                            view.Template = config.DistinguishedNameTemplate;
                            view.DnAdapterId = config.DistinguishedNameAdapterId;
                            // Each key is turned into its string form for the view. A missing key
                            // stays null instead of calling ToString on null, which would throw a
                            // NullReferenceException.
                            view.GroupTarget = config.GroupTarget == null ? null : config.GroupTarget.ToString();
                            view.InputKey = config.InputKey == null ? null : config.InputKey.ToString();
                            view.RelationKey = config.RelationKey == null ? null : config.RelationKey.ToString();
                            view.RelationReference = config.RelationReference == null ? null : config.RelationReference.ToString();
                            view.Source = config.Source == null ? null : config.Source.ToString();
                            view.GenerateDistinguishedNames = config.GenerateDistinguishedNames;
                            view.RelationshipConnectorId = config.RelationshipConnectorId;
                        view.Distinct = config.Distinct;
                        return Task.FromResult(0);
                        }, view => this.PartialView("Display", view));
        }

        /// <summary>
        /// This action is the second step of the form. It takes the connector picked on the
        /// "SelectRelational" page and opens the detail form for it.
        /// </summary>
        [ZenmeDor.Web.DynamicValueMapping("AdapterId", "CoreDetails.AdapterId", ZenmeDor.Web.DynamicValueMappingType.AllFailures)]
        [ZenmeDor.Web.ElmerioSiteNode("ForeignMultiValueGroupTransformationSubmitSelectedConnector", typeof(Elmerio.Connect.Web.Extensions.SiteMap.IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [ZenmeDor.Web.ElmerioAuthorize(ZenmeDor.ElmerioRoles.Submitters)]
        [HttpPost]
        public async Task<ActionResult> SubmitSelectedConnector(
            SelectRelationalConnectorViewInformation incomingViewInformation)
        {

            // On a failed validation the selection page is shown again. Its connector list is
            // loaded afresh, and Populate fills the shared fields. The bool and action result that
            // Populate returns are not used here.
            if (!ModelState.IsValid)
            {
                var view = incomingViewInformation;
                var connectors = await this.ConnectorClient.GetAllConnectorsAsync();
                view.Connectors = ConnectorsByDisplayName(connectors);

                this.Populate(incomingViewInformation, this.AdapterClient, out Func<ActionResult> actionResult);
                return this.View("SelectRelational", incomingViewInformation);
            }
            
            // The schema and schema types are read once, before the edit/create branch, so both
            // branches give the form the same data for the chosen connector. FromRemoting converts
            // the schema that the client returned.
            var relationshipSchema = (await this.ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.ConnectorId)).FromRemoting();

            // ToDictionary copies the key/value pairs into a new Dictionary. A duplicate key in
            // the returned pairs would make it throw an ArgumentException.
            var relationshipSchemaTypes = (await this.ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.ConnectorId)).ToDictionary(
                        p => p.Key, p => p.Value);

            // EditMode decides whether the form starts from the saved configuration of an existing
            // transformation or from defaults for a new one.
            if (incomingViewInformation.EditMode)
            {
                // The ids come from CoreDetails rather than from top-level properties. The mapping
                // attribute above points AdapterId at CoreDetails.AdapterId.
                return await incomingViewInformation.NavigateToEdit<Elmerio.Product.IdentityBroker.MultivalueGroupTransformationExtendedInformation, ForeignMultiValueGroupTransformationViewInformation>(
                this.AdapterClient,
                this.Populate,
                client => RetrieveConfiguration(client, incomingViewInformation.CoreDetails.AdapterId, incomingViewInformation.CoreDetails.TransformationId),
                (config, view) =>
                    {
                        view.RelationshipSchema = relationshipSchema;
                        view.RelationshipSchemaTypes = relationshipSchemaTypes;
                            view.Template = config.DistinguishedNameTemplate;
                            view.DnAdapterId = config.DistinguishedNameAdapterId;
                            view.GroupTarget = config.GroupTarget == null ? null : config.GroupTarget.ToString();
                            view.InputKey = config.InputKey == null ? null : config.InputKey.ToString();
                            view.RelationKey = config.RelationKey == null ? null : config.RelationKey.ToString();
                            view.RelationReference = config.RelationReference == null ? null : config.RelationReference.ToString();
                            view.Source = config.Source == null ? null : config.Source.ToString();
                            view.GenerateDistinguishedNames = config.GenerateDistinguishedNames;
                        // The connector id comes from the new selection, not from the stored
                        // configuration, so picking another connector during an edit takes effect.
                        // Every other field keeps its stored value.
                        view.RelationshipConnectorId = incomingViewInformation.ConnectorId;
                        view.Distinct = config.Distinct;
                        return Task.FromResult(0);
                        }, view => this.View("CreateOrEdit", view));
            }
            else
            {
                return await incomingViewInformation.NavigateToCreate<ForeignMultiValueGroupTransformationViewInformation>(
                this.AdapterClient,
                this.Populate,
                view =>
                    {
                        // A new transformation starts with the library's default
                        // distinguished-name template, the chosen connector and its schema, and
                        // Distinct set to true. The key fields are left unset for the user to fill
                        // in.
                        view.Template = Elmerio.Product.IdentityBroker.TemplateDistinguishedName.DefaultTemplate;
                        view.RelationshipConnectorId = incomingViewInformation.ConnectorId;
                        view.RelationshipSchema = relationshipSchema;
                        view.RelationshipSchemaTypes = relationshipSchemaTypes;
                        view.Distinct = true;
                        return Task.FromResult(0);
                    }, view => this.View("CreateOrEdit", view));
            }
        }

        [ZenmeDor.Web.DynamicValueMapping("AdapterId", "CoreDetails.AdapterId", ZenmeDor.Web.DynamicValueMappingType.AllFailures)]
        [ZenmeDor.Web.DynamicValueMapping("PreviousTransformationId", "CoreDetails.PreviousTransformationId", ZenmeDor.Web.DynamicValueMappingType.AllFailures)]
        [ZenmeDor.Web.ElmerioSiteNode("ForeignMultiValueGroupTransformationCreateOrEdit", typeof(Elmerio.Connect.Web.Extensions.SiteMap.IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
        [ZenmeDor.Web.ElmerioAuthorize(ZenmeDor.ElmerioRoles.Submitters)]
        [HttpPost]
        public async Task<ActionResult> CreateOrEdit(ForeignMultiValueGroupTransformationViewInformation incomingViewInformation)
        {
            // On a failed validation the schema and types are loaded again for
            // RelationshipConnectorId so the form can be shown again. If Populate succeeds the
            // form is re-rendered with the posted values; if not, the action result it supplied is
            // returned.
            if (!ModelState.IsValid)
            {
                var schema = await this.ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.RelationshipConnectorId);

                incomingViewInformation.RelationshipSchema = schema.FromRemoting();
                incomingViewInformation.RelationshipSchemaTypes = (await this.ConnectorClient.GetConnectorSchemaTypesAsync(incomingViewInformation.RelationshipConnectorId)).ToDictionary(
                    p => p.Key, p => p.Value);

                if (this.Populate(incomingViewInformation, this.AdapterClient, out Func<ActionResult> actionResult))
                {
                    return this.View("CreateOrEdit", incomingViewInformation);
                }

                return actionResult();
            }

            // NavigateToCreateEdit gets four things: a builder for the configuration, an add call,
            // an update call, and NavigateToAdapter as the place to go afterwards. The add call
            // takes the previous transformation's id, while the update call takes the id of the
            // transformation itself.
            return await incomingViewInformation.NavigateToCreateEdit<Elmerio.Product.IdentityBroker.MultivalueGroupTransformationApiInformation, ForeignMultiValueGroupTransformationViewInformation>(
                this.AdapterClient,
                () =>
                {
                    // The string key fields from the form are cast explicitly to
                    // GroupedNameValueCollectionKey, the reverse of the ToString conversion used
                    // when the form is filled. The connector id, template, adapter id, flags and
                    // Distinct are copied over unchanged.
                    var configuration =
                        new Elmerio.Product.IdentityBroker.MultivalueGroupTransformationApiInformation
                            {
                                Extended =
                                    new Elmerio.Product.IdentityBroker.MultivalueGroupTransformationExtendedInformation
                                        {
                                            RelationshipConnectorId = incomingViewInformation.RelationshipConnectorId,
                                            InputKey =
                                                (ZenmeDor.GroupedNameValueCollectionKey)incomingViewInformation.InputKey,
                                            RelationKey =
                                                (ZenmeDor.GroupedNameValueCollectionKey)incomingViewInformation.RelationKey,
                                            GroupTarget =
                                                (ZenmeDor.GroupedNameValueCollectionKey)incomingViewInformation.GroupTarget,
                                            RelationReference = (ZenmeDor.GroupedNameValueCollectionKey)incomingViewInformation.RelationReference,
                                            GenerateDistinguishedNames =
                                                incomingViewInformation.GenerateDistinguishedNames,
                                            DistinguishedNameTemplate =
                                                incomingViewInformation.Template,
                                            DistinguishedNameAdapterId =
                                                incomingViewInformation.DnAdapterId,
                                            Source = (ZenmeDor.GroupedNameValueCollectionKey)incomingViewInformation.Source,
                                            Distinct = incomingViewInformation.Distinct
                                        }
                            };

                    return configuration;
                },
                (client, adapterId, previousTransformationId, configuration) => client.AddForeignMultivalueGroupTransformationAsync(adapterId, previousTransformationId, configuration),
                (client, adapterId, transformationId, configuration) => client.UpdateForeignMultivalueGroupTransformationAsync(adapterId, transformationId, configuration),
                this.NavigateToAdapter);
        }

        /// <summary>
        /// Fetches the full transformation configuration through the adapter client but returns
        /// only its Extended part. This is the only part that Edit, Display and
        /// SubmitSelectedConnector read.
        /// </summary>
        private static async Task<Elmerio.Product.IdentityBroker.MultivalueGroupTransformationExtendedInformation> RetrieveConfiguration(
            Connect.Web.Client.IAdapterClient client,
            Guid adapterId,
            Guid transformationId)
        {
            var info = await client
                .GetForeignMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId);
            return info.Extended;
        }
    }
}
