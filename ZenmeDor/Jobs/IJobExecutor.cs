namespace ZenmeDor
{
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
}
