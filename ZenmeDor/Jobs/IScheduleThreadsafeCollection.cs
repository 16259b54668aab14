namespace ZenmeDor
{
    /// <summary>
    /// This interface is a collection of schedules guarded by a lock.
    /// </summary>
    public interface IScheduleThreadsafeCollection : IScheduleCollection, IThreadsafeList<ISchedule>
    {
    }
}
