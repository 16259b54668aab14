/*
 * Extends the home alerts model with a flag telling whether the scheduler is enabled.
 */
namespace Elmerio.Connect.Web
{
    public class HomeModel : HomeAlertsModel
    {
        public bool SchedulerEnabled { get; set; }
    }
}
