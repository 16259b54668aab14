namespace Elmerio.Connect.Web
{
  using System;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Web.Mvc;

  using Elmerio.Connect.Web.Client;
  using Elmerio.Connect.Web.Extensions.SiteMap;
  using ZenmeDor;
  using ZenmeDor.Collections;
  using ZenmeDor.Web;
  using Elmerio.Product.IdentityBroker;

  /// <summary>
  /// A controller for DN Generator transformations.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.TransformationControllerBase" />
  public class DNGeneratorTransformationController : TransformationControllerBase
  {
    /// <summary>
    /// Populates the view information from the provided DN Generator transformation configuration.
    /// </summary>
    /// <param name="config">The configuration.</param>
    /// <param name="view">The view.</param>
    private void Populate(IDistinguishedNameGeneratorTransformationInformation config, DistinguishedNameGeneratorTransformationViewInformation view)
    {
      // Null keys become empty strings so the form always binds a string; when posted back, such
      // an empty value goes through the same key cast as any other text.
      view.Input = config.InputKey?.ToString() ?? string.Empty;
      view.Target = config.GroupedTarget?.ToString() ?? string.Empty;
      view.Template = config.DistinguishedNameTemplate;
      view.FlattenToSingleValue = config.FlattenToSingleValue;
      view.SkipMissingData = config.SkipMissingData;
      view.DnAdapterId = config.DistinguishedNameAdapterId;
    }

    /// <summary>
    /// Retrieves the configuration of the specified DN Generator transformation. Awaitable.
    /// </summary>
    /// <param name="client">The adapter client.</param>
    /// <param name="adapterId">The adapter identifier.</param>
    /// <param name="transformationId">The transformation identifier.</param>
    /// <returns>The DN Generator transformation configuration.</returns>
    private static async Task<IDistinguishedNameGeneratorTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
    {
      // The service call is named for a DN converter, but its Extended section holds the same six
      // values the generator configuration needs, so they are copied across one by one.
      var transformation = await client.GetDistinguishedNameConverterTransformationConfigurationAsync(adapterId, transformationId);

      return new DistinguishedNameGeneratorTransformationInformation(
        transformation.Extended.InputKey,
        transformation.Extended.GroupedTarget,
        transformation.Extended.FlattenToSingleValue,
        transformation.Extended.SkipMissingData,
        transformation.Extended.DistinguishedNameTemplate,
        transformation.Extended.DistinguishedNameAdapterId);
    }

    /// <summary>
    /// Returns the result of the view request for the Create Distinguished Name Generator Transformation. Awaitable.
    /// GET /Adapter/{adapterId}/Transformations/DNGenerator/Create?previousTransformationId={previousTransformationId}
    /// </summary>
    /// <param name="createInformation">The information required to create a Distinguished Name Generator transformation.</param>
    /// <returns>
    /// ActionResult; Result of the Create Distinguished Name Generator Transformation view request.
    /// </returns>
    [ElmerioSiteNode("DNGeneratorTransformationCreate", typeof(IdentityBrokerSiteMapResources), nameof(IdentityBrokerSiteMapResources.AdapterChooseTransformationSource))]
    public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
    {
      return Task.FromResult<ActionResult>(
        createInformation.NavigateToCreate<DistinguishedNameGeneratorTransformationViewInformation>(
          AdapterClient,
          Populate,
          v =>
          {
            // These defaults are applied only on Create; Edit and Display take every value from
            // the stored configuration.
            v.Target = "DistinguishedNames";
            // First throws when the adapter schema has no key fields, so Create assumes every
            // adapter has at least one key field; the first one is offered as the default input.
            v.Input = v.AdapterSchema.KeyFields.First().FieldName.ToString();
            v.Template = TemplateDistinguishedName.DefaultTemplate;
            v.FlattenToSingleValue = false;
            v.SkipMissingData = false;
          },
          view => View("CreateOrEdit", view)));
    }

    /// <summary>
    /// Returns the result of the view request for the Edit Distinguished Name Generator Transformation view for the specified transformation. Awaitable.
    /// GET /Adapter/{adapterId}/Transformations/DNGenerator/Edit/{transformationId}
    /// </summary>
    /// <param name="editInformation">The information required to edit a transformation.</param>
    /// <returns>
    /// ActionResult; Result of the Edit Distinguished Name Generator Transformation view request.
    /// </returns>
    [ElmerioSiteNode("DNGeneratorTransformationEdit", typeof(IdentityBrokerSiteMapResources), nameof(IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
    {
      // Populate is passed twice: once for the non-generic view fields and once for copying the
      // retrieved configuration into the view.
      return await editInformation.NavigateToEdit<IDistinguishedNameGeneratorTransformationInformation, DistinguishedNameGeneratorTransformationViewInformation>(
        AdapterClient,
        Populate,
        async client => await RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
        Populate,
        view => View("CreateOrEdit", view)
      );
    }

    /// <summary>
    /// Returns the result of the view request to display the information of a specified Distinguished Name Generator transformation. Awaitable.
    /// GET /Adapter/{adapterId}/Transformations/DNGenerator/Display/{transformationId}
    /// </summary>
    /// <param name="displayInformation">The information required to display a transformation.</param>
    /// <returns>
    /// ActionResult; Result of the Display Distinguished Name Generator Transformation view request.
    /// </returns>
    [ElmerioSiteNode("DNGeneratorTransformationDisplay", typeof(IdentityBrokerSiteMapResources), nameof(IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    [HandleErrorPartialView]
    public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
    {
      return await displayInformation.NavigateToDisplay<IDistinguishedNameGeneratorTransformationInformation, DistinguishedNameGeneratorTransformationViewInformation>(
       AdapterClient,
       Populate,
       async client => await RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId),
       (information, viewInformation) =>
       {
         // This delegate must return a task, so the synchronous Populate is wrapped with a
         // completed task; the 0 has no meaning.
         Populate(information, viewInformation);
         return Task.FromResult(0);
       },
       view => PartialView("Display", view)
      );
    }

    /// <summary>
    /// Creates a new, or updates an existing, DN Generator transformation from the specified input information.
    /// POST /Adapter/{adapterId}/Transformations/DNGenerator/CreateEdit/{transformationId}?previousTransformationId={previousTransformationId}
    /// </summary>
    /// <param name="incomingViewInformation">The information required for the creation or editing of an transformation.</param>
    /// <returns>
    /// ActionResult; Result for the successful creation or edit of a DN Generator transformation.
    /// </returns>
    [HttpPost]
    [ElmerioSiteNode("DNGeneratorTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), nameof(IdentityBrokerSiteMapResources.AdapterAdapterDetails))]
    [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId", DynamicValueMappingType.QueryString)]
    [ElmerioAuthorize(ElmerioRoles.Administrator)]
    public async Task<ActionResult> CreateOrEdit(DistinguishedNameGeneratorTransformationViewInformation incomingViewInformation)
    {
      // Save only when the posted model passed validation; otherwise fall through and redisplay
      // the form.
      if (ModelState.IsValid)
      {
        // The factory builds the service payload from the posted fields; casting Input and Target
        // back to GroupedNameValueCollectionKey mirrors the ToString used in Populate, so the text
        // shown on the form round-trips into the same key. The add delegate is used for a new
        // transformation and the update delegate for an existing one.
        return await incomingViewInformation.NavigateToCreateEdit<DistinguishedNameConverterTransformationApiInformation, DistinguishedNameGeneratorTransformationViewInformation>(AdapterClient, () => new DistinguishedNameConverterTransformationApiInformation()
        {
          Extended = new DistinguishedNameConverterTransformationExtendedInformation()
          {
            InputKey = (GroupedNameValueCollectionKey)incomingViewInformation.Input,
            GroupedTarget = (GroupedNameValueCollectionKey)incomingViewInformation.Target,
            FlattenToSingleValue = incomingViewInformation.FlattenToSingleValue,
            SkipMissingData = incomingViewInformation.SkipMissingData,
            DistinguishedNameTemplate = incomingViewInformation.Template,
            DistinguishedNameAdapterId = incomingViewInformation.DnAdapterId
          }
        },
        (client, adapterId, previousTransformationId, configuration) => client.AddDistinguishedNameConverterTransformationAsync(adapterId, previousTransformationId, configuration),
        (client, adapterId, transformationId, configuration) => client.UpdateDistinguishedNameConverterTransformationAsync(adapterId, transformationId, configuration),
        NavigateToAdapter);
      }

      // When validation fails, the view information is repopulated before the form is redisplayed,
      // so the posted values are returned with their validation messages. If repopulation fails,
      // the error result it supplies is returned instead of the form.
      if (Populate((ITransformationViewInformation)incomingViewInformation, AdapterClient, out var errorResult))
      {
        return View("CreateOrEdit", incomingViewInformation);
      }

      return errorResult();
    }
  }
}
