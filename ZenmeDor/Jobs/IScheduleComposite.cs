namespace ZenmeDor
{
    /// <summary>
    /// This interface is a collection of schedules polled as one schedule.
    /// </summary>
    public interface IScheduleComposite : ISchedule, IScheduleThreadsafeCollection
    {
    }
}
