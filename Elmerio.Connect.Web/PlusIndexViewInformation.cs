/*
 * Passes the scheduler-enabled flag to the Plus index view.
 */
namespace Elmerio.Connect.Web
{
    public class PlusIndexViewInformation
    {
        public bool SchedulerEnabled { get; set; }
    }
}
