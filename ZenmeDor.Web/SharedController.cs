namespace ZenmeDor.Web
{
    using System.Web.Mvc;

    /// <summary>
    /// Shared pieces of every studio page (navigation, messages).
    /// </summary>
    public class SharedController : ElmerioController
    {
        /// <summary>
        /// Renders the messages and errors left in TempData by the last action.
        /// </summary>
        [ChildActionOnly]
        [ElmerioNonSiteMapNode]
        public ActionResult Messages()
        {
            return PartialView("Messages");
        }

        /// <summary>
        /// Renders the breadcrumb of the current site map node.
        /// </summary>
        [ChildActionOnly]
        [ElmerioNonSiteMapNode]
        public ActionResult Breadcrumb()
        {
            return PartialView("Breadcrumb", System.Web.SiteMap.CurrentNode);
        }
    }
}
