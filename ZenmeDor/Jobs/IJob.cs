namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a piece of work that can be run.
    /// </summary>
    public interface IJob
    {
        /// <summary>
        /// This method runs the job.
        /// </summary>
        void Run();
    }

    /// <summary>
    /// This interface is a collection of jobs run as one job.
    /// </summary>
    public interface IJobComposite : IJob, ICollection<IJob>
    {
    }

    /// <summary>
    /// This interface runs jobs, on the calling thread or elsewhere.
    /// </summary>
    public interface IJobExecutor
    {
        /// <summary>
        /// This method runs a job.
        /// </summary>
        /// <param name="job">The job.</param>
        void ExecuteJob(IJob job);
    }

    /// <summary>
    /// This interface is a schedule that runs its work when polled and due.
    /// </summary>
    public interface ISchedule
    {
        /// <summary>
        /// This property returns whether the schedule is finished and can be removed.
        /// </summary>
        bool RemoveSchedule
        {
            get;
        }

        /// <summary>
        /// This method runs the work through the executor when it is due.
        /// </summary>
        /// <param name="executor">The executor.</param>
        void Poll(IJobExecutor executor);
    }

    /// <summary>
    /// This interface is a collection of schedules.
    /// </summary>
    public interface IScheduleCollection : ICollection<ISchedule>
    {
    }

    /// <summary>
    /// This interface is a collection of schedules guarded by a lock.
    /// </summary>
    public interface IScheduleThreadsafeCollection : IScheduleCollection, IThreadsafeList<ISchedule>
    {
    }

    /// <summary>
    /// This interface is a collection of schedules polled as one schedule.
    /// </summary>
    public interface IScheduleComposite : ISchedule, IScheduleThreadsafeCollection
    {
    }

    /// <summary>
    /// This interface is a schedule polled by a timer between <see cref="Start"/> and <see cref="Stop"/>.
    /// </summary>
    public interface IPollingScheduleDecorator : ISchedule, IDisposable
    {
        /// <summary>
        /// This method starts polling.
        /// </summary>
        void Start();

        /// <summary>
        /// This method stops polling.
        /// </summary>
        void Stop();
    }
}
