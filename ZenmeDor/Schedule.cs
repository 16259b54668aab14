/*
 * Pairs one job with a timing rule: each poll runs the job through the given executor when the
 * timing says it is due, and the schedule asks to be removed once the timing has expired.
 */
namespace ZenmeDor
{
    using System;
    using System.IO;
    using ZenmeDor.Extension;

    public class Schedule : ISchedule
    {
        readonly IJob _Job;

        readonly ITiming _Timing;

        #region Constructors

        public Schedule(IJob job, ITiming timing)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }

            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }
            _Timing = timing;
            _Job = job;
        }

        #endregion

        #region ISchedule Implementations

        /// <summary>
        /// Mirrors the timing's expiry so that a containing composite can drop this schedule.
        /// </summary>
        public bool RemoveSchedule
        {
            get
            {
                return _Timing.TimingExpired;
            }
        }

        #endregion

        #region Methods

        public void Poll(IJobExecutor executor)
        {
            if (executor == null)
            {
                throw new ArgumentNullException("executor");
            }

            if (_Timing.CheckDue())
            {
                try
                {
                    // Job failures are caught and appended as text to a debug file in the current
                    // directory, so a failing job does not propagate to the polling caller.
                    executor.ExecuteJob(_Job);
                }
                catch (Exception exception)
                {
                    var file = new FileInfo("IdentityBrokerDebug.txt");
                    using (StreamWriter writer = file.AppendText())
                    {
                        writer.WriteLine(exception.ToString());
                    }
                }
            }
        }

        #endregion
    }
}
