/*
 * Bundles a schedule timing record, its description as ready-made HTML, and a NextRun TimeSpan for
 * a view to display.
 */
using System;
using ZenmeDor;
using System.Web;

namespace Elmerio.Connect.Web
{
    public class TimingDisplayInformation
    {
        public ScheduleTimingInformation TimingInformation { get; set; }
        public IHtmlString TimingDescription { get; set; }
        public TimeSpan NextRun { get; set; }
    }
}
