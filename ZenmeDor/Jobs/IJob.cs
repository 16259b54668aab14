namespace ZenmeDor
{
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
}
