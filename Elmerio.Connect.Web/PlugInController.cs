namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Extensions;
    using Elmerio.Connect.Web.Extensions.SiteMap;
    using ZenmeDor;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents the plug-in controller.
    /// </summary>
    [ElmerioAuthorize(ElmerioRoles.ViewIdentityServicesConfiguration)]
    public class PlugInController : IdentityBrokerController
    {
        /// <summary>
        /// Renders the default display.
        /// </summary>
        /// <returns>Returns the default display.</returns>
        /// <exception cref="System.InvalidOperationException">Thrown when the method is not invoked within the context of MVC.</exception>
        [HttpGet]
        [ElmerioSiteNode("PlugInsIndex", typeof(IdentityBrokerSiteMapResources), "HomeIndex")]
        public ActionResult Index()
        {
            // Only the minor plug-in controllers are listed here.
            IEnumerable<IPlugInControllerInformation> plugInControllers = MvcApplication.GetMinorPlugInControllers();

            // The view receives the enumerable exactly as returned.
            return View(plugInControllers);
        }
    }
}
