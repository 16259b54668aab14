using System;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains the common statistics between most jobs.
    /// </summary>
    public abstract class StatisticsJobViewInformationBase
    {
        /// <summary>
        ///   Gets or sets a flag stating the job is running.
        /// </summary>
        public Boolean Running { get; set; }

        /// <summary>
        ///   Gets or sets the start time of the last job run.
        /// </summary>
        public DateTime? LastRunStarted { get; set; }

        /// <summary>
        ///   Gets or sets the completion time of the last job run.
        /// </summary>
        public DateTime? LastRunCompleted { get; set; }

        /// <summary>
        ///   Gets or sets the error time of the last job run.
        /// </summary>
        public DateTime? LastRunErrored { get; set; }

        /// <summary>
        ///   Gets or sets the duration of the last job run, starting to completion or starting to error.
        /// </summary>
        public TimeSpan? LastRunDuration { get; set; }

        /// <summary>
        ///   Gets or sets a flag to state whether the last job run succeeded or not, no timimg information.
        /// </summary>
        public Boolean? LastRunSucceeeded { get; set; }

        /// <summary>
        ///   Gets or sets the error message from the last job that errored.
        /// </summary>
        public String LastRunErrorMessage { get; set; }

        /// <summary>
        ///   Gets or sets a flag stating whether the last job run had a warning.
        /// </summary>
        public Boolean? LastRunHadWarning { get; set; }

        /// <summary>
        ///   Gets or sets the last job warning message if a warning occurred.
        /// </summary>
        public String LastRunWarningMessage { get; set; }

        /// <summary>
        ///   Gets or sets the time that the last warning occurred if exists.
        /// </summary>
        public DateTime? LastRunWarningTime { get; set; }

        /// <summary>
        ///   Gets or sets the last job run item count. If the warning flag is set,
        ///   then exceptional items will not have run.
        /// </summary>
        public int LastRunCount { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether the job can be changed or not.
        /// </summary>
        public bool IsFromImportChangesJob { get; set; }
    }
}
