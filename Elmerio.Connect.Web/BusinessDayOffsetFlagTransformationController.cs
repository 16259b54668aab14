/*
 * Handles creating, editing and displaying a transformation configured by a source-to-target
 * attribute mapping, a numeric offset and four output values labelled lesser, greater, equal and
 * null. Create and Edit render the shared CreateOrEdit view, and Display renders a partial view.
 * RetrieveConfiguration reads the stored settings through the adapter client, and Populate copies
 * them into the view model. The CreateOrEdit post does the reverse: it copies the view model into
 * an API object and hands add and update delegates to NavigateToCreateEdit.
 */
using System;
using System.Threading.Tasks;
using System.Web.Configuration;
using System.Web.Mvc;
using Elmerio.Connect.Web.Client;
using ZenmeDor;
using ZenmeDor.Configuration;
using ZenmeDor.Web;
using ZenmeDor.Web.SiteMap;
using ZenmeDor.Web.Validation;
using Elmerio.Product.IdentityBroker;
using Elmerio.Connect.Web.Extensions.SiteMap;

namespace Elmerio.Connect.Web
{
  public class BusinessDayOffsetFlagTransformationController : TransformationControllerBase
  {
    [ElmerioSiteNodeAttribute("BusinessDayOffsetFlagTransformationCreate", typeof(IdentityBrokerSiteMapResources), "AdapterChooseTransformationSource")]
    public override Task<ActionResult> Create(CreateTransformationInformation createInformation)
    {
      // New transformations start from fixed defaults: BusinessDayOffset mapped to itself, offset
      // 1, and the lesser, greater, equal and null values "<", ">", "=" and "NULL". They are
      // passed in the same constructor order that RetrieveConfiguration uses.
      return Task.FromResult(createInformation.NavigateToCreate<BusinessDayOffsetFlagViewInformation>(AdapterClient, Populate, viewInformation => Populate(new BusinessDayOffsetTransformationInformation(new AttributeMappingInformation("BusinessDayOffset", "BusinessDayOffset"), 1, "<", ">", "=", "NULL"), viewInformation), view => View("CreateOrEdit", view)));
    }
    [ElmerioSiteNodeAttribute("BusinessDayOffsetFlagTransformationEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
    public override async Task<ActionResult> Edit(EditTransformationInformation editInformation)
    {
      // The configuration is loaded from the adapter named by the request's AdapterId and
      // TransformationId, so the form starts from the stored values rather than the Create
      // defaults.
      return await editInformation.NavigateToEdit<BusinessDayOffsetTransformationInformation, BusinessDayOffsetFlagViewInformation>(AdapterClient,
        Populate,
        client => RetrieveConfiguration(client, editInformation.AdapterId, editInformation.TransformationId),
        Populate,
        view => View("CreateOrEdit", view));
    }
    [ElmerioSiteNodeAttribute("BusinessDayOffsetFlagTransformationDisplay", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
    [HandleErrorPartialView()]
    public override async Task<PartialViewResult> Display(DisplayTransformationInformation displayInformation)
    {
      // Display loads the configuration the same way Edit does but renders it read-only through
      // the Display partial view.
      return await displayInformation.NavigateToDisplay<BusinessDayOffsetTransformationInformation, BusinessDayOffsetFlagViewInformation>(AdapterClient,
        Populate,
        client => RetrieveConfiguration(client, displayInformation.AdapterId, displayInformation.TransformationId),
        (information, viewInformation) =>
        {
          Populate(information, viewInformation);
          return Task.FromResult(0);
        },
        view => PartialView("Display", view));
    }
    [ElmerioSiteNodeAttribute("BusinessDayOffsetFlagTransformationCreateOrEdit", typeof(IdentityBrokerSiteMapResources), "AdapterAdapterDetails")]
    [DynamicValueMapping("AdapterId", "CoreDetails.AdapterId", DynamicValueMappingType.RouteData)]
    [HttpPost()]
    [ElmerioAuthorizeAttribute(ElmerioRoles.AdapterWriter)]
    public async Task<ActionResult> CreateOrEdit(BusinessDayOffsetFlagViewInformation incomingViewInformation)
    {
      // When validation fails, nothing is sent to the adapter; the posted model is shown again,
      // unless Populate returns false, in which case its out delegate supplies the result instead.
      if (!ModelState.IsValid)
      {
        Func<ActionResult> populateNavigation;
        if (Populate(incomingViewInformation, AdapterClient, out populateNavigation))
        {
          return View("CreateOrEdit", incomingViewInformation);
        }
        else
        {
          return populateNavigation();
        }
      }
      return await incomingViewInformation.NavigateToCreateEdit(AdapterClient,
        () =>
        {
          // Builds the payload for the adapter from the posted fields; Source and Target become a
          // new AttributeMappingInformation in that order.
          return new BusinessDayOffsetTransformationApiInformation()
          {
            Extended = new BusinessDayOffsetTransformationExtendedInformation()
            {
              AttributeMapping = new AttributeMappingInformation(incomingViewInformation.Source, incomingViewInformation.Target),
              EqualValue = incomingViewInformation.EqualValue,
              GreaterValue = incomingViewInformation.GreaterValue,
              LesserValue = incomingViewInformation.LesserValue,
              NullValue = incomingViewInformation.NullValue,
              Offset = incomingViewInformation.Offset
            }
          };
        },
        (client, adapterId, previousTransformationId, configuration) => client.AddBusinessDayOffsetTransformationAsync(adapterId, previousTransformationId, configuration),
        (client, adapterId, transformationId, configuration) => client.UpdateBusinessDayOffsetTransformationAsync(adapterId, transformationId, configuration),
        NavigateToAdapter
        );
    }

    private void Populate(BusinessDayOffsetTransformationInformation config, BusinessDayOffsetFlagViewInformation view)
    {
      view.EqualValue = config.EqualValue;
      view.GreaterValue = config.GreaterValue;
      view.LesserValue = config.LesserValue;
      view.NullValue = config.NullValue;
      view.Offset = config.Offset;

      // Null source or target columns become empty strings, so the form fields are never null;
      // otherwise the column's ToString value is shown.
      view.Source = config.AttributeMapping.SourceColumn?.ToString() ?? String.Empty;
      view.Target = config.AttributeMapping.TargetColumn?.ToString() ?? String.Empty;
    }
    private static async Task<BusinessDayOffsetTransformationInformation> RetrieveConfiguration(IAdapterClient client, Guid adapterId, Guid transformationId)
    {
      // The API response keeps every setting in its Extended section; these are passed in the
      // order mapping, offset, lesser, greater, equal, null, matching the defaults built in
      // Create.
      var transformation = await client.GetBusinessDayOffsetTransformationConfigurationAsync(adapterId, transformationId);

      return new BusinessDayOffsetTransformationInformation(
          transformation.Extended.AttributeMapping,
          transformation.Extended.Offset,
          transformation.Extended.LesserValue,
          transformation.Extended.GreaterValue,
          transformation.Extended.EqualValue,
          transformation.Extended.NullValue
        );
    }
  }
}
