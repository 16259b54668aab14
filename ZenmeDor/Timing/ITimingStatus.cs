namespace ZenmeDor.Extension
{
    using System;

    /// <summary>
    /// This interface is the status of a timing as shown to a client.
    /// </summary>
    public interface ITimingStatus
    {
        /// <summary>
        /// This property returns the time of the next run.
        /// </summary>
        DateTime NextRun
        {
            get;
        }

        /// <summary>
        /// This property returns the time left until the next run.
        /// </summary>
        TimeSpan TimeToNextRun
        {
            get;
        }

        /// <summary>
        /// This property returns whether the work is running.
        /// </summary>
        bool Running
        {
            get;
        }
    }
}
