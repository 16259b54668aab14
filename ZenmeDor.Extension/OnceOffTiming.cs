using System;


namespace ZenmeDor.Extension
{
    /// <summary>
    /// A timing that will only run once at a specific time stamp
    /// </summary>
    public class OnceOffTiming : TimingBase
    {
        /// <summary>
        /// Gets the stamp at which this timing should perform
        /// </summary>
        internal readonly DateTime PerformTimeStamp;
        /// <summary>
        /// Initializes a new instance of the <see cref="OnceOffTiming"/> class.
        /// </summary>
        /// <param name="id">The ID of this Timing</param>
        /// <param name="performTimeStamp">The perform time stamp.</param>
        public OnceOffTiming(Guid id, DateTime performTimeStamp)
            : base(id)
        {
            // The stamp is compared with CurrentTime as is; no time zone conversion is done here.
            PerformTimeStamp = performTimeStamp;
        }

        /// <summary>
        /// Gets the next run for the Timing. Should only be called after <see cref="ITiming.CheckDue"/> returns true.
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public override DateTime NextRun
        {
            get
            {
                // After firing, NextRun reports MaxValue rather than the past stamp.
                if (TimingExpired)
                {
                    return DateTime.MaxValue;
                }
                return PerformTimeStamp;
            }
        }

        /// <summary>
        /// Gets the increment of the timing.<br/>
        /// Not Relevant to this timing type
        /// </summary>
        /// <value>Value of type <see cref="TimeSpan"/></value>
        public override TimeSpan Increment
        {
            get { return new TimeSpan(); }
        }

        /// <summary>
        /// Displays the properties of the Timing instance.
        /// </summary>
        /// <returns>An <see cref="string"/> representing the Timing instance</returns>
        public override string DisplayValue()
        {
            // The wording changes once the timing has run; the stamp is shown either way.
            return TimingExpired
                ? string.Format(TimingResources.OnceOffTimingExpiredDisplayValueTemplate, PerformTimeStamp.ToShortDateString(), PerformTimeStamp.TimeOfDay)
                : string.Format(TimingResources.OnceOffTimingYetToRunDisplayValueTemplate, PerformTimeStamp.ToShortDateString(), PerformTimeStamp.TimeOfDay);
        }

        /// <summary>
        /// Method to be implemented by <see cref="TimingBase"/> extenders.
        /// </summary>
        /// <returns>Whether the timing is due.</returns>
        protected override bool CheckTimingDueBase()
        {
            if (TimingExpired)
            {
                return false;
            }
            // A stamp already in the past fires on the very first check, so an overdue run is not
            // skipped.
            if (CurrentTime >= PerformTimeStamp)
            {
                // Expiry is set before returning true, so the timing fires at most once per
                // instance.
                SetTimingExpired();
                return true;
            }
            return false;
        }

        public override ITiming Clone()
        {
            // A clone starts unexpired, so a past stamp will fire again on its first check.
            return new OnceOffTiming(Key, PerformTimeStamp);
        }
    }
}
