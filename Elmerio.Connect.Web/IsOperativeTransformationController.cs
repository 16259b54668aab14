/*
 * Provides the admin pages for creating, editing and showing a transformation that sets a target
 * field from a start and an end field, writing one of two configured flag values. Create fills a
 * new view with default field names and flags. Edit and Display load the saved configuration
 * through RetrieveConfiguration and copy it into the view with Populate. CreateOrEdit takes the
 * posted view, maps it back onto an API configuration and either adds or updates it through the
 * adapter client.
 */
namespace Elmerio.Connect.Web
{
  using ZenmeDor;
  using ZenmeDor.Collections;
  using ZenmeDor.Web;
  using Product.IdentityBroker;
  using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
  using System;
  using System.Threading.Tasks;
  using System.Web.Mvc;

  using Extensions.SiteMap;
  using Elmerio.Connect.Web.Client;

  public class IsOperativeTransformationController : TransformationControllerBase
  {
    #region Methods

    [ElmerioSiteNodeAttribute("IsOperativeTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
    public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
    {
	    // Create does no asynchronous work, so the navigation result is wrapped in a finished
	    // task; the lambda sets the defaults shown on a new form.
	    return Task.FromResult<ActionResult>(createInformation.NavigateToCreate<IsOperativeTransformationViewInformation>(AdapterClient, Populate, view =>
		    {
          view.End = @"End";
          view.Start = @"Start";
          view.Target = @"IsOperative";
          view.IsOperative = @"Active";
          view.IsNotOperative = @"Inactive";
	      }, view => View("CreateOrEdit", view)));
    }

    [ElmerioSiteNodeAttribute("IsOperativeTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
    public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
    {
      // Edit hands over two callbacks: RetrieveConfiguration loads the stored configuration, and
      // Populate copies it into the shared CreateOrEdit view.
      return await editInformation.NavigateToEdit<IIsOperativeTransformationInformation, IsOperativeTransformationViewInformation>(AdapterClient, Populate, async client => await RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId), Populate, view => View("CreateOrEdit", view));
    }

    [HandleErrorPartialView]
    [ElmerioSiteNodeAttribute("IsOperativeTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
    public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
    {
      // Display's callback must return a task, so the synchronous Populate is wrapped and a
      // finished Task.FromResult(0) is returned.
      return await displayInformation.NavigateToDisplay<IIsOperativeTransformationInformation, IsOperativeTransformationViewInformation>(AdapterClient, Populate, async client => await RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId), (information, viewInformation) =>
      {
        Populate(information, viewInformation);

        return Task.FromResult(0);
      }, view => PartialView("Display", view));
    }

    [HttpPost]
    [ElmerioSiteNodeAttribute("IsOperativeTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
    [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId")]
    [ElmerioAuthorize(ZenmeDor.ElmerioRoles.Administrator)]
    public async Task<ActionResult> CreateOrEdit(IsOperativeTransformationViewInformation incomingViewInformation)
    {
      // An invalid post is shown again with its own values, once the lists the form needs have
      // been filled in.
      if (!ModelState.IsValid)
      {
        if (!Populate(incomingViewInformation, AdapterClient, out var result))
        {
          // When this Populate overload reports false, the action from its out delegate is
          // returned in place of the form.
          return result();
        }

        return View("CreateOrEdit", incomingViewInformation);
      }

      // The first callback builds the configuration. The add callback gets
      // previousTransformationId and the update callback gets transformationId, and
      // NavigateToAdapter runs afterwards.
      return await incomingViewInformation.NavigateToCreateEdit<IsOperativeTransformationApiInformation, IsOperativeTransformationViewInformation>(AdapterClient, () =>
      {
        var configuration = new IsOperativeTransformationApiInformation();

        // This is the reverse of Populate, with these renamings: Target becomes Destination,
        // UseLocal becomes AdjustForLocal and EndDateInclusive becomes Inclusive. The field names
        // are cast from their posted strings to GroupedNameValueCollectionKey.
        configuration.Extended = new IsOperativeTransformationExtendedInformation
        {
          Start = (GroupedNameValueCollectionKey)incomingViewInformation.Start,
          End = (GroupedNameValueCollectionKey)incomingViewInformation.End,
          Destination = (GroupedNameValueCollectionKey)incomingViewInformation.Target,
          IsOperativeFlag = incomingViewInformation.IsOperative,
          IsNotOperativeFlag = incomingViewInformation.IsNotOperative,
          AdjustForLocal = incomingViewInformation.UseLocal,
          Inclusive = incomingViewInformation.EndDateInclusive,
          NullEndDateValid = incomingViewInformation.NullEndDateValid,
        };

        return configuration;
      }, (client, adapterId, previousTransformationId, configuration) => client.AddIsOperativeTransformationAsync(adapterId, previousTransformationId, configuration), (client, adapterId, transformationId, configuration) => client.UpdateIsOperativeTransformationAsync(adapterId, transformationId, configuration), NavigateToAdapter);
    }

    private void Populate(IIsOperativeTransformationInformation config, IsOperativeTransformationViewInformation view)
    {
      // A missing key becomes an empty string, not null. If it is posted back unchanged, an empty
      // string fails the Required check, so the form comes back invalid.
      view.End = config.End?.ToString() ?? string.Empty;
      view.Start = config.Start?.ToString() ?? string.Empty;
      view.IsNotOperative = config.IsNotOperativeFlag;
      view.IsOperative = config.IsOperativeFlag;
      view.Target = config.Destination?.ToString() ?? string.Empty;
      view.NullEndDateValid = config.NullEndDateValid;
      view.UseLocal = config.AdjustForLocal;
      view.EndDateInclusive = config.Inclusive;
    }

    /// <summary>
    /// Reads the stored transformation and copies its Extended fields, in constructor order, into
    /// an IsOperativeTransformationInformation.
    /// </summary>
    private static async Task<IIsOperativeTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
    {
      var transformation = await client.GetIsOperativeTransformationConfigurationAsync(adapterId, transformationId);

      return new IsOperativeTransformationInformation(transformation.Extended.Start, transformation.Extended.End, transformation.Extended.Destination, transformation.Extended.IsOperativeFlag, transformation.Extended.IsNotOperativeFlag, transformation.Extended.AdjustForLocal, transformation.Extended.Inclusive, transformation.Extended.NullEndDateValid);
    }

    #endregion
  }
}
