namespace ZenmeDor.Extension
{
    using System;

    /// <summary>
    /// This interface is a timing: it says when work is due, when it next runs and when it has
    /// expired. Each timing is identified by a key.
    /// </summary>
    public interface ITiming : IKeyedItem<Guid>
    {
        /// <summary>
        /// This property returns whether the timing will never be due again.
        /// </summary>
        bool TimingExpired
        {
            get;
        }

        /// <summary>
        /// This property returns the time of the next run.
        /// </summary>
        DateTime NextRun
        {
            get;
        }

        /// <summary>
        /// This property returns the interval between runs.
        /// </summary>
        TimeSpan Increment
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
        /// This method returns whether the work is due now, moving the timing on when it is.
        /// </summary>
        /// <returns>True when due.</returns>
        bool CheckDue();

        /// <summary>
        /// This method returns a description of the timing for display.
        /// </summary>
        /// <returns>The description.</returns>
        string DisplayValue();

        /// <summary>
        /// This method sets the key of the timing.
        /// </summary>
        /// <param name="id">The key.</param>
        void SetKey(Guid id);

        /// <summary>
        /// This method returns a copy of the timing.
        /// </summary>
        /// <returns>The copy.</returns>
        ITiming Clone();
    }
}
