using System;


namespace ZenmeDor.Extension
{
    /// <summary>
    /// Immediate Timing. This Timing will be run the next time that it <see cref="ITiming.CheckDue"/>
    /// </summary>
    public class ImmediateTiming : TimingBase
    {
        /// <summary>
        /// Initializes a new instance of a <see cref="ImmediateTiming"/>
        /// </summary>
        /// <param name="id">The ID of this Timing</param>
        public ImmediateTiming(Guid id) : base(id) { }
        /// <summary>
        /// Gets the next run for the Timing. Should only be called after <see cref="ITiming.CheckDue"/> returns true.
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public override DateTime NextRun
        {
            // Until it has fired, the next run is always "now".
            get
            {
                if (TimingExpired)
                {
                    return DateTime.MaxValue;
                }
                return CurrentTime;
            }
        }

        /// <summary>
        /// Gets the increment of the timing.<br/>
        /// Not Relevant to this timing type
        /// </summary>
        /// <value>Value of type <see cref="TimeSpan"/></value>
        public override TimeSpan Increment
        {
            // A zero span, because this timing does not repeat.
            get { return new TimeSpan(); }
        }

        /// <summary>
        /// Displays the properties of the Timing instance.
        /// </summary>
        /// <returns>An <see cref="string"/> representing the Timing instance</returns>
        public override string DisplayValue()
        {
            return TimingResources.ImmediateTimingDisplayValue;
        }

        /// <summary>
        /// Method to be implemented by <see cref="TimingBase"/> extenders.
        /// </summary>
        /// <returns>Whether the timing is due.</returns>
        protected override bool CheckTimingDueBase()
        {
            // Fires on the first check only, then marks itself expired so that every later check
            // returns false.
            if (TimingExpired)
            {
                return false;
            }
            SetTimingExpired();
            return true;
        }

        public override ITiming Clone()
        {
            // A clone starts unexpired, so it will fire again on its first check.
            return new ImmediateTiming(Key);
        }
    }
}
