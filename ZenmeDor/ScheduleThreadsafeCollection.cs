/*
 * Thread-safe list of schedules, backed by a new empty Collection passed to the ThreadsafeList
 * base.
 */
namespace ZenmeDor
{
    using System.Collections.ObjectModel;
    using ZenmeDor.Collections;

    public class ScheduleThreadsafeCollection : ThreadsafeList<ISchedule>, IScheduleThreadsafeCollection
    {
        public ScheduleThreadsafeCollection()
            : base(new Collection<ISchedule>())
        {
        }
    }
}
