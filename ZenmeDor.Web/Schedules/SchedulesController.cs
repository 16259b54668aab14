namespace ZenmeDor.Web
{
    using System.Web.Mvc;

    /// <summary>
    /// The framework's schedule screens: the header (styles and scripts) the schedule forms of the
    /// link and connector pages render before their editors.
    /// </summary>
    public class SchedulesController : Controller
    {
        /// <summary>
        /// The virtual path of the header view.
        /// </summary>
        public const string SchedulesHeaderViewPath = "~/Areas/Framework/Views/Schedules/SchedulesHeader.cshtml";

        /// <summary>
        /// Renders the header of a schedule form.
        /// </summary>
        /// <returns>The header.</returns>
        [ElmerioNonSiteMapNode]
        public PartialViewResult SchedulesHeader()
        {
            return PartialView(SchedulesHeaderViewPath);
        }
    }
}
