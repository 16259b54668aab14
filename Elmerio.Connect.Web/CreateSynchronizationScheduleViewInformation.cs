/*
 * Carries a link id and baseline flag on top of schedule-creation view data.
 */
using System;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    public class CreateSynchronizationScheduleViewInformation : CreateScheduleViewInformation
    {
        public Guid LinkId { get; set; }

        public bool Baseline { get; set; }
    }
}
