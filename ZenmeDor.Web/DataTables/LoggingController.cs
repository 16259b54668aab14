namespace ZenmeDor.Web
{
    using System.Web.Mvc;

    /// <summary>
    /// The framework's logging screens: the header (DataTables scripts and styles) that the pages
    /// with server-side data tables render before their tables.
    /// </summary>
    public class LoggingController : Controller
    {
        /// <summary>
        /// The virtual path of the header view.
        /// </summary>
        public const string DataTablesHeaderViewPath = "~/Areas/Framework/Views/Logging/DataTablesHeader.cshtml";

        /// <summary>
        /// Renders the header of a page with data tables.
        /// </summary>
        /// <returns>The header.</returns>
        [ElmerioNonSiteMapNode]
        public PartialViewResult DataTablesHeader()
        {
            return PartialView(DataTablesHeaderViewPath);
        }
    }
}
