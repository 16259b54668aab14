/*
 * Holds child schedules in a thread-safe list and polls each in turn, dropping any child that
 * reports RemoveSchedule after its poll.
 */
namespace ZenmeDor
{
    using System;

    public class ScheduleComposite : ScheduleThreadsafeCollection, IScheduleComposite
    {
        #region ISchedule Implementations

        public bool RemoveSchedule
        {
            get
            {
                // A composite never asks to be removed, so one nested in another stays even when
                // empty.
                return false;
            }
        }

        #endregion

        #region Methods

        public virtual void Poll(IJobExecutor executor)
        {
            if (executor == null)
            {
                throw new ArgumentNullException("executor");
            }

            var schedules = this.GetArray();

            foreach (ISchedule schedule in schedules)
            {
                schedule.Poll(executor);

                if (schedule.RemoveSchedule)
                {
                    this.Remove(schedule);
                }
            }
        }

        #endregion
    }
}
