/*
 * Runs the steps to create, edit and display a multivalue group transformation in an MVC site.
 * Create and Edit first show a "SelectRelational" page where a relationship connector is chosen.
 * Posting that choice to SubmitRelationshipConnectorSelection loads the chosen connector's schema
 * and shows the "CreateOrEdit" form: defaults fill it for a new transformation, and the saved
 * configuration fills it for an edit. Posting that form to CreateOrEdit builds the API
 * configuration and passes it to NavigateToCreateEdit together with both an add call and an update
 * call. Connectors and schemas come from ConnectorClient, and saved settings come from
 * AdapterClient through RetrieveConfiguration.
 */
namespace Elmerio.Connect.Web
{
  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Web;
  using System.Web.Mvc;
  using ZenmeDor.Collections;
  using ZenmeDor.Mvc;
  using ZenmeDor.Web;
  using ZenmeDor.Web.Schemas;
  using Elmerio.Product.IdentityBroker;

  /// <summary>Controller for multivalue group transformations.</summary>
  public class MultivalueGroupTransformationController : TransformationControllerBase
  {    
    private readonly MembershipListEntityTransformationInformationFactory _InformationFactory;

    private readonly MembershipListEntityTransformationInformationAdapter _InformationAdapter;

    /// <summary>Initializes a new instance of the <see cref="MultivalueGroupTransformationController"/> class.</summary>
    public MultivalueGroupTransformationController()
      : base()
    {
      this._InformationFactory = new MembershipListEntityTransformationInformationFactory();
      this._InformationAdapter = new MembershipListEntityTransformationInformationAdapter();
    }  

    /// <summary>Creates the specified transformation.</summary>
    /// <param name="createInformation">The create information.</param>
    /// <returns>The action result.</returns>
    [ElmerioSiteNode("MultivalueGroupTransformationCreate", typeof(Extensions.SiteMap.IdentityBrokerSiteMapResources), nameof(Extensions.SiteMap.IdentityBrokerSiteMapResources.AdapterChooseTransformationSource))]
    public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
    {
      // Create wraps the helper's result in a completed task because NavigateToCreate is called
      // synchronously here. The connector list is assigned in the configuration callback before
      // the view delegate renders "SelectRelational".
      return Task.FromResult(TransformationControllerExtensions.NavigateToCreate<SelectRelationalConnectorViewInformation>(
        createInformation,
        this.AdapterClient,
        this.Populate,        
        view =>
        {
          // Blocks on the async call through Result inside the configuration callback.
          view.Connectors = ConnectorsByDisplayName(this.ConnectorClient.GetAllConnectorsAsync().Result);
        },
        view => this.View("SelectRelational", view)));      
    }

    /// <summary>Edits the specified transformation.</summary>
    /// <param name="editInformation">The edit information.</param>
    /// <returns>The action result.</returns>
    [ElmerioSiteNode("MultivalueGroupTransformationEdit", typeof(Extensions.SiteMap.IdentityBrokerSiteMapResources), nameof(Extensions.SiteMap.IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
    {
      // Edit loads the stored extended configuration through RetrieveConfiguration. The helper
      // passes it, together with the view, into the callback, so the connector page opens with the
      // saved connector chosen.
      return await TransformationControllerExtensions.NavigateToEdit<MultivalueGroupTransformationExtendedInformation, SelectRelationalConnectorViewInformation>(
        editInformation,
        this.AdapterClient,
        this.Populate,
        async client => await MultivalueGroupTransformationController.RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
        (config, view) =>
        {
          // The saved connector is preselected on the next line.
          view.Connectors = ConnectorsByDisplayName(this.ConnectorClient.GetAllConnectorsAsync().Result);
          view.ConnectorId = config.RelationshipConnectorId;
        },
        view => this.View("SelectRelational", view));      
    }

    /// <summary>Displays the specified information.</summary>
    /// <param name="displayInformation">The display information.</param>
    /// <returns>The action result.</returns>
    [ElmerioSiteNode("MultivalueGroupTransformationDisplay", typeof(Extensions.SiteMap.IdentityBrokerSiteMapResources), nameof(Extensions.SiteMap.IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    [HandleErrorPartialView]
    public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
    {
      // Display copies each saved setting onto a read-only view model and renders the "Display"
      // partial view. Keys and the template are turned into strings with ToString.
      return await TransformationControllerExtensions.NavigateToDisplay<MultivalueGroupTransformationExtendedInformation, MultivalueGroupTransformationViewInformation>(
        displayInformation,
        this.AdapterClient,
        this.Populate,
        async client => await MultivalueGroupTransformationController.RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId),
        async (config, view) =>
        {
          view.RelationshipConnectorId = config.RelationshipConnectorId;
          // The null-conditional operator keeps an unset value from throwing. For example, a null
          // GroupTarget leaves view.GroupTarget null instead of raising NullReferenceException.
          view.GroupTarget = config.GroupTarget?.ToString();
          view.InputKey = config.InputKey?.ToString();
          view.RelationKey = config.RelationKey?.ToString();
          view.RelationReference = config.RelationReference?.ToString();
          view.Source = config.Source?.ToString();
          view.GenerateDistinguishedNames = config.GenerateDistinguishedNames;
          view.Template = config.DistinguishedNameTemplate?.ToString();
          view.DnAdapterId = config.DistinguishedNameAdapterId;
          view.Distinct = config.Distinct;
        },
        view => this.PartialView("Display", view));      
    }

    /// <summary>Submits the relationship connector selection.</summary>
    /// <param name="incomingViewInformation">The incoming information.</param>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("MultivalueGroupTransformationSubmitRelationshipConnectorSelection", typeof(Extensions.SiteMap.IdentityBrokerSiteMapResources), nameof(Extensions.SiteMap.IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    [DynamicValueMapping(nameof(TransformationDetailsViewInformation.AdapterId), nameof(SelectRelationalConnectorViewInformation.CoreDetails) + "." + nameof(TransformationDetailsViewInformation.AdapterId), DynamicValueMappingType.Relative)]
    [ElmerioAuthorize(ZenmeDor.ElmerioRoles.OperationEdit)]
    public async Task<ActionResult> SubmitRelationshipConnectorSelection(SelectRelationalConnectorViewInformation incomingViewInformation)
    {      
      // A post that fails validation does not go on to the form. The connector list is fetched
      // again and reassigned, so SelectRelational can be shown again with its validation errors.
      if (!this.ModelState.IsValid)
      {
        var view = incomingViewInformation;
        view.Connectors = ConnectorsByDisplayName(await this.ConnectorClient.GetAllConnectorsAsync());
        // Populate fills the remaining shared view details before the selection page is returned.
        this.Populate(incomingViewInformation, this.AdapterClient, out Func<ActionResult> errorResult);
        return this.View("SelectRelational", incomingViewInformation);
      }

      IEntitySchemaConfiguration relationalSchema;
      // The chosen connector's schema is fetched once and converted with FromRemoting. The edit
      // and create callbacks below both capture it, so the form can offer that connector's keys.
      relationalSchema = (await this.ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.ConnectorId)).FromRemoting();      

      // EditMode decides whether this selection continues an existing transformation or starts a
      // new one. When editing, the saved settings are reloaded, but the connector just posted
      // replaces the saved RelationshipConnectorId on the form.
      if (incomingViewInformation.EditMode)
      {
        return await TransformationControllerExtensions.NavigateToEdit<MultivalueGroupTransformationExtendedInformation, MultivalueGroupTransformationViewInformation>(
          incomingViewInformation,
          this.AdapterClient,
          this.Populate,
          async client => await MultivalueGroupTransformationController.RetrieveConfiguration(client, incomingViewInformation.CoreDetails.AdapterId, incomingViewInformation.CoreDetails.TransformationId),
          async (config, view) =>
          {
            view.GroupTarget = config.GroupTarget?.ToString();
            view.InputKey = config.InputKey?.ToString();
            view.RelationKey = config.RelationKey?.ToString();
            view.RelationReference = config.RelationReference?.ToString();            
            view.Source = config.Source?.ToString();            
            view.GenerateDistinguishedNames = config.GenerateDistinguishedNames;
            view.RelationshipConnectorId = incomingViewInformation.ConnectorId;
            view.Template = config.DistinguishedNameTemplate;            
            view.DnAdapterId = config.DistinguishedNameAdapterId;
            view.RelationalSchema = relationalSchema;
            view.Distinct = config.Distinct;
          },
          view => this.View("CreateOrEdit", view));
      }

      // A new transformation gets defaults in the callback below: group target "Members", the
      // default distinguished name template, Distinct set to true, and the first grouped key of
      // each schema.
      return await TransformationControllerExtensions.NavigateToCreate<MultivalueGroupTransformationViewInformation>(
        incomingViewInformation,
        this.AdapterClient,
        this.Populate,
        async (view) =>
        {
          // "Members" is kept as a string here. CreateOrEdit later casts it to
          // GroupedNameValueCollectionKey when the form is saved.
          view.GroupTarget = "Members";
          view.RelationalSchema = relationalSchema;
          // InputKey takes the adapter's first grouped key. RelationKey and RelationReference both
          // take the related connector's first grouped key, so they start out equal until the user
          // changes one of them.
          view.InputKey = view.AdapterSchema.GroupedKeys.First().ToString();
          view.RelationKey = relationalSchema.GroupedKeys.First().ToString();
          view.RelationReference = relationalSchema.GroupedKeys.First().ToString();
          view.RelationshipConnectorId = incomingViewInformation.ConnectorId;
          view.Template = TemplateDistinguishedName.DefaultTemplate;
          view.Distinct = true;
        },        
        view => this.View("CreateOrEdit", view));
    }

    /// <summary>Creates or edits a transformation based on the edit mode.</summary>
    /// <returns>The action result.</returns>
    [HttpPost]
    [ElmerioSiteNode("MultivalueGroupTransformationCreateOrEdit", typeof(Extensions.SiteMap.IdentityBrokerSiteMapResources), nameof(Extensions.SiteMap.IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    [DynamicValueMapping(nameof(TransformationDetailsViewInformation.AdapterId), nameof(MultivalueGroupTransformationViewInformation.CoreDetails) + "." + nameof(TransformationDetailsViewInformation.AdapterId), DynamicValueMappingType.Relative)]
    [DynamicValueMapping(nameof(TransformationDetailsViewInformation.PreviousTransformationId), nameof(MultivalueGroupTransformationViewInformation.CoreDetails) + "." + nameof(TransformationDetailsViewInformation.PreviousTransformationId), DynamicValueMappingType.Relative)]
    [ElmerioAuthorize(ZenmeDor.ElmerioRoles.OperationEdit)]
    public async Task<ActionResult> CreateOrEdit(MultivalueGroupTransformationViewInformation incomingViewInformation)
    {
      // A form that fails validation fetches the related schema again for the posted
      // RelationshipConnectorId, so the key choices can be shown once more.
      if (!this.ModelState.IsValid)
      {
        var view = incomingViewInformation;

        var relatedSchema = (await this.ConnectorClient.GetConnectorSchemaAsync(incomingViewInformation.RelationshipConnectorId)).FromRemoting();
        view.RelationalSchema = relatedSchema;
        // Populate reports success through its return value. If it succeeds the form is
        // redisplayed; if it fails, the error result it supplied through the out parameter is
        // returned instead.
        if (this.Populate(incomingViewInformation, this.AdapterClient, out Func<ActionResult> errorResult))
        {
          return this.View("CreateOrEdit", incomingViewInformation);
        }

        return errorResult();
      }

      // For a valid form, the callback builds the API object from the posted values. Each key
      // string is cast to GroupedNameValueCollectionKey through that type's user-defined
      // conversion, which reverses the ToString calls used when the form was filled.
      return await TransformationControllerExtensions.NavigateToCreateEdit<MultivalueGroupTransformationApiInformation, MultivalueGroupTransformationViewInformation>(
        incomingViewInformation,
        this.AdapterClient,
        () =>
        {
          // Only the Extended part is set here. The add and update delegates below get the adapter
          // id and a previous-transformation or transformation id from the helper, and
          // NavigateToAdapter is passed as the next step.
          var configuration = new MultivalueGroupTransformationApiInformation();
          configuration.Extended = new MultivalueGroupTransformationExtendedInformation()
          {
            RelationshipConnectorId = incomingViewInformation.RelationshipConnectorId,
            InputKey = (GroupedNameValueCollectionKey)incomingViewInformation.InputKey,
            RelationKey = (GroupedNameValueCollectionKey)incomingViewInformation.RelationKey,
            GroupTarget = (GroupedNameValueCollectionKey)incomingViewInformation.GroupTarget,
            RelationReference = (GroupedNameValueCollectionKey)incomingViewInformation.RelationReference,
            GenerateDistinguishedNames = incomingViewInformation.GenerateDistinguishedNames,
            DistinguishedNameTemplate = incomingViewInformation.Template,
            DistinguishedNameAdapterId = incomingViewInformation.DnAdapterId,
            Source = (GroupedNameValueCollectionKey)incomingViewInformation.Source,
            Distinct = incomingViewInformation.Distinct
          };

          return configuration;
        },
        (client, adapterId, previousTransformationId, configuration) => client.AddMultivalueGroupTransformationAsync(adapterId, previousTransformationId, configuration),
        (client, adapterId, transformationId, configuration) => client.UpdateMultivalueGroupTransformationAsync(adapterId, transformationId, configuration),
        this.NavigateToAdapter);      
    }

    /// <summary>
    /// Fetches the saved transformation from the adapter client and returns only its Extended part.
    /// Edit, Display and the submit step all read their settings from that part.
    /// </summary>
    private static async Task<MultivalueGroupTransformationExtendedInformation> RetrieveConfiguration(Connect.Web.Client.IAdapterClient client, Guid adapterId, Guid transformationId)
    {
      var response = await client.GetMultivalueGroupTransformationConfigurationAsync(adapterId, transformationId);
      return response.Extended;
    }
  }
}
