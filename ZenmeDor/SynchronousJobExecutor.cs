using System;

namespace ZenmeDor
{
    /// <summary>
    /// Represents an <see cref="IJobExecutor"/> implementation
    /// that executes the job synchronously.
    /// </summary>
    public class SynchronousJobExecutor : IJobExecutor
    {
        #region Public Members

        /// <summary>
        /// Executes the job.
        /// </summary>
        /// <param name="job">
        /// The job to be executed.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="job"/> is <see langword="null"/>.
        /// </exception>
        public void ExecuteJob(IJob job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            // Runs on the caller's thread and blocks until the job finishes; unlike the
            // asynchronous executor, exceptions from the job reach the caller.
            job.Run();
        }

        #endregion Public Members
    }
}
