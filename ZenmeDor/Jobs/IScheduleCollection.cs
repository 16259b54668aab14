namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection of schedules.
    /// </summary>
    public interface IScheduleCollection : ICollection<ISchedule>
    {
    }
}
