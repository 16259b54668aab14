/*
 * Base for schedules that wrap another schedule: Poll and RemoveSchedule forward to the wrapped
 * instance, so a subclass overrides only what it changes.
 */
namespace ZenmeDor
{
    using System;

    public abstract class ScheduleDecoratorBase : ISchedule
    {
        readonly ISchedule _Schedule;

        protected ScheduleDecoratorBase(ISchedule schedule)
        {
            if (schedule == null)
            {
                throw new ArgumentNullException("schedule");
            }

            _Schedule = schedule;
        }

        /// <summary>
        /// Gives subclasses the wrapped schedule, which is never null because the constructor
        /// rejects null.
        /// </summary>
        protected ISchedule Schedule
        {
            get
            {
                return this._Schedule;
            }
        }

        #region ISchedule Implementations

        public bool RemoveSchedule
        {
            get
            {
                return this._Schedule.RemoveSchedule;
            }
        }

        #endregion

        #region ISchedule Methods

        /// <summary>
        /// Checks the executor before forwarding the call.
        /// </summary>
        public virtual void Poll(IJobExecutor executor)
        {
            if (executor == null)
            {
                throw new ArgumentNullException("executor");
            }

            this._Schedule.Poll(executor);
        }

        #endregion
    }
}
