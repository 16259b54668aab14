/*
 * Serves the about page without requiring sign-in, wrapping plug-in information fetched through
 * the identity broker client in the view model.
 */
using ZenmeDor.Web;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace Elmerio.Connect.Web
{
  [AllowAnonymous]
  public class AboutController : IdentityBrokerController
  {
    #region Public Methods

    /// <summary>
    /// Shows the about page with the installed plug-in information.
    /// </summary>
    /// <returns>The 'main' view.</returns>
    [ElmerioSiteNode(typeof(Extensions.SiteMap.IdentityBrokerSiteMapResources), Parent="HomeIndex", Resource="AboutIndex")]
    public async Task<ActionResult> Index()
    {
      // The remote call goes in as a lambda so HandleRemoteException runs it itself; an empty
      // plug-in information collection is handed over with it.
      var plugInInformations = await HandleRemoteException(
        () => IdentityBrokerClient.GetNonServicePlugInInformationsAsync(),
        new System.Collections.ObjectModel.ObservableCollection<Product.IdentityBroker.PlugInInformationRemotingInformation>()
      );

      return View(new AboutViewInformation(plugInInformations));
    }

    #endregion Public Methods
  }
}
