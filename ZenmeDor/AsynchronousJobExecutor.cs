using System;
using System.Threading;

namespace ZenmeDor
{
    /// <summary>
    /// Represents an <see cref="IJobExecutor"/> implementation
    /// that executes the job asynchronously.
    /// </summary>
    public class AsynchronousJobExecutor : IJobExecutor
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

            // Each call starts a new dedicated thread and returns at once, so the caller never
            // waits for or sees the job's outcome.
            Thread newThread = new Thread(PerformJobCallback);
            newThread.Start(job);
        }

        #endregion Public Members

        #region Private Members

        private static void PerformJobCallback(object state)
        {
            try
            {
                // Any exception, including a failed cast of state, is caught here, because an
                // unhandled exception on this thread would end the process.
                IJob job = (IJob)state;
                job.Run();
            }
            catch
            {
                // do nothing
            }
        }

        #endregion Private Members
    }
}
