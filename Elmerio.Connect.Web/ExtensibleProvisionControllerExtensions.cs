using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Elmerio.Connect.Web.Client;
using ZenmeDor;
using ZenmeDor.Web;
using ZenmeDor.Web.SiteMap;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Extensible Provision Controller Extensions
  /// </summary>
  public static class ExtensibleProvisionControllerExtensions
  {
    /// <summary>
    /// Navigates to edit.
    /// </summary>
    /// <typeparam name="TConfiguration">The type of the configuration.</typeparam>
    /// <typeparam name="TViewInformation">The type of the view information.</typeparam>
    /// <param name="editInformation">The edit information.</param>
    /// <param name="linkClient">The link client.</param>
    /// <param name="retrieveConfiguration">The retrieve configuration.</param>
    /// <param name="populateInformation">The populate information.</param>
    /// <param name="navigation">The navigation.</param>
    /// <returns>Navigation Action Result</returns>
    public static async Task<ActionResult> NavigateToEdit<TConfiguration, TViewInformation>(
      this EditProvisionInformation editInformation,
      ILinkClient linkClient,
      Func<Task<TConfiguration>> retrieveConfiguration,
      Func<TConfiguration, TViewInformation, Task> populateInformation, 
      Func<TViewInformation, ViewResult> navigation)
      where TViewInformation : IProvisionViewInformation
    {
      // Loads the stored step settings first, because the core details below copy the task name,
      // enabled flag, run type, retries, abort and async flags from it rather than from the
      // request.
      BasicProvisioningTaskInformation basicProvisioningTaskInformation = await linkClient.GetProvisioningTaskInformationAsync(
        editInformation.LinkId,
        editInformation.IsInComing,
        editInformation.ProvisioningStep,
        editInformation.ProvisionId).ConfigureAwait(false);
      // The view model is built by reflection, so TViewInformation needs a public parameterless
      // constructor or this throws at run time.
      TViewInformation provisionViewInformation = (TViewInformation) Activator.CreateInstance(typeof(TViewInformation));
      provisionViewInformation.IsEditMode = true;
      provisionViewInformation.CoreDetails = new ProvisionDetailsViewInformation()
      {
        LinkId = editInformation.LinkId,
        ProvisionId = editInformation.ProvisionId,
        ProvisionType = basicProvisioningTaskInformation.TaskName,
        Enabled = basicProvisioningTaskInformation.Enabled,
        RunType = basicProvisioningTaskInformation.RunType,
        IsIncoming = editInformation.IsInComing,
        ProvisioningStep = editInformation.ProvisioningStep,
        PreviousProvisionId = editInformation.PreviousProvisionId,
        Retries = basicProvisioningTaskInformation.Retries,
        AbortProvisionOnFail = basicProvisioningTaskInformation.AbortProvisionOnFail,
        RunAsync = basicProvisioningTaskInformation.RunAsync
      };

      // The configuration is fetched only after the core details are set, so populateInformation
      // can read them and overwrite any of them.
      TConfiguration configuration = await retrieveConfiguration();

      await populateInformation(configuration, provisionViewInformation);

      return navigation(provisionViewInformation);
    }

    /// <summary>
    /// Navigates to create.
    /// </summary>
    /// <typeparam name="TViewInformation">The type of the view information.</typeparam>
    /// <param name="createInformation">The create information.</param>
    /// <param name="populateDefaultInformation">The populate default information.</param>
    /// <param name="navigation">The navigation.</param>
    /// <returns>Navigation Action Result</returns>
    public static ActionResult NavigateToCreate<TViewInformation>(
      this CreateProvisionInformation createInformation,
      Action<TViewInformation> populateDefaultInformation,
      Func<TViewInformation, ViewResult> navigation)
      where TViewInformation : IProvisionViewInformation
    {
      // As in NavigateToEdit, TViewInformation needs a public parameterless constructor.
      TViewInformation provisionViewInformation = (TViewInformation) Activator.CreateInstance(typeof(TViewInformation));
      provisionViewInformation.IsEditMode = false;
      // A new step gets a fresh identifier and fixed defaults: enabled, run once only, no retries,
      // no abort on failure, run synchronously.
      provisionViewInformation.CoreDetails = new ProvisionDetailsViewInformation()
      {
        LinkId = createInformation.LinkId,
        ProvisionId = Guid.NewGuid(),
        PreviousProvisionId = createInformation.PreviousProvisionId,
        ProvisionType = createInformation.ProvisionType,
        Enabled = true,
        RunType = ProvisioningTaskRunType.RunOnceOnly,
        IsIncoming = createInformation.IsIncoming,
        ProvisioningStep = createInformation.ProvisioningStep,
        Retries = 0,
        AbortProvisionOnFail = false,
        RunAsync = false
      };

      // Runs after the defaults are set, so the caller can override any of them for its step type.
      populateDefaultInformation(provisionViewInformation);

      return navigation(provisionViewInformation);
    }

    /// <summary>
    /// Provisions the details for.
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    /// <param name="htmlHelper">The HTML helper.</param>
    /// <param name="selector">The selector.</param>
    /// <returns>Provision Details For</returns>
    public static MvcHtmlString ProvisionDetailsFor<TModel>(
      this HtmlHelper<TModel> htmlHelper, 
      Expression<Func<TModel, IProvisionViewInformation>> selector)
    {
      // Renders through the "ProvisionViewInformation" editor template rather than the one
      // inferred from the model type.
      return htmlHelper.EditorFor(selector, "ProvisionViewInformation");

    }

    /// <summary>
    /// Renders the provision operations menu.
    /// </summary>
    /// <param name="html">The HTML.</param>
    /// <param name="url">The URL.</param>
    /// <param name="linkId">The link identifier.</param>
    /// <param name="isInComing">if set to <c>true</c> [is in coming].</param>
    /// <param name="provisioningStep">The provisioning step.</param>
    /// <param name="provisionId">The provision identifier.</param>
    /// <param name="provisioningController">The provisioning controller.</param>
    /// <param name="previousProvisionId">The previous provision identifier.</param>
    /// <returns>Render Provision Operations Menu</returns>
    public static MvcHtmlString RenderProvisionOperationsMenu(
      this HtmlHelper html, 
      UrlHelper url,
      Guid linkId,
      bool isInComing,
      ProvisioningStep provisioningStep,
      Guid provisionId,
      string provisioningController,
      Guid previousProvisionId)
    {
      // Built from the provision identifier so each step on a page gets its own menu id, and the
      // dialog below binds to that step's button only.
      string menuId = "provision" + provisionId.ToString();
      string functionMenu = "functions_" + menuId;

      string link = url.Action("ProvisionFunctions", "Link", new
      {
        linkId,
        isInComing,
        provisioningStep,
        provisionId,
        provisioningController,
        previousProvisionId,
        isSiteRender = false
      });

      // The dialog markup is stored in view data under "ProvisionFunctions" for rendering
      // elsewhere in the page, not returned with the button.
      string provisionFunctions = html.AjaxFunctionDialog("ProvisionFunctions", functionMenu, link);

      html.ViewData.AddListItem("ProvisionFunctions", provisionFunctions);

      string buttonFormat = "<span title=\"Operations\" alt=\"Operations\" class=\"OperationButton m-btn mini mini-form\" {0} >Operations</span>";
      string visibleButton = string.Format(buttonFormat, "id=\"" + functionMenu + "\"");
      // The no-script copy has no id, so only the scripted button matches functionMenu.
      string invisisbleButton = string.Format(buttonFormat, string.Empty);

      string menuHtml = "<span>&nbsp;";
      // The scriptonly span holds the dialog trigger, and the noscript block links straight to the
      // same action URL.
      menuHtml += "<span class=\"scriptonly\"><a href=\"javascript:;\">" + visibleButton + "</a></span>";
      menuHtml += "<noscript><a href=\"" + link + "\"/>" + invisisbleButton + "</a></noscript></span>";

      return new MvcHtmlString(menuHtml);
    }

    /// <summary>
    /// Previouses the provision identifier.
    /// </summary>
    /// <param name="siteProvision">The site provision.</param>
    /// <param name="provisioningTasks">The provisioning tasks.</param>
    /// <returns>Previous Provision Identifier</returns>
    public static Guid PreviousProvisionId(this Guid siteProvision, IEnumerable<BasicProvisioningTaskInformation> provisioningTasks)
    {
      // Returned unchanged when siteProvision is empty or not found among the tasks.
      Guid previousProvisionId = siteProvision;

      if (siteProvision != Guid.Empty)
      {
        // Materialises the sequence once so it can be indexed by position below.
        BasicProvisioningTaskInformation[] provisioningTaskInformations = provisioningTasks as BasicProvisioningTaskInformation[] ?? provisioningTasks.ToArray();

        provisioningTaskInformations.Visit((task, i) =>
        {
          if (task.Key == siteProvision)
          {
            // Gives the key of the task just before the match, or Guid.Empty when the match is
            // first. With keys [A, B, C] and siteProvision C the result is B. If a key occurs
            // twice, the last match wins.
            previousProvisionId = (i - 1) < 0 ? Guid.Empty : provisioningTaskInformations[i - 1].Key;
          }
        });
      }

      return previousProvisionId;
    }
  }
}
