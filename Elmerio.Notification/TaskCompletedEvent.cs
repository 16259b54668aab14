/*
 * Abstract event for a completed task that adds a duration to the task id and timestamp of
 * TaskEvent; negative durations are rejected, while zero is allowed.
 */
using System;
using ZenmeDor;

namespace Elmerio.Notification
{
    [Serializable]
    public abstract class TaskCompletedEvent : TaskEvent, ITaskCompletedEvent
    {
        private readonly TimeSpan _Duration;

        protected TaskCompletedEvent(Guid taskId, TimeSpan duration)
            : base(taskId)
        {
            if (duration < TimeSpan.Zero) throw new ArgumentOutOfRangeException("duration");
            _Duration = duration;
        }

        public TimeSpan Duration
        {
            get { return _Duration; }
        }
    }
}
