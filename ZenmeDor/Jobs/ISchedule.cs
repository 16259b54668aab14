namespace ZenmeDor
{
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
}
