/*
 * Common base for timings that do not wrap another timing. CheckDue returns false once the timing
 * has expired, and otherwise asks the subclass. A subclass can call SetTimingExpired to stop the
 * timing permanently.
 */
using System;

namespace ZenmeDor
{
    public abstract class TimingBase : ITiming
    {
        protected TimingBase()
        {
            TimingExpired = false;
        }

        /// <summary>
        /// Only SetTimingExpired sets this, and nothing resets it.
        /// </summary>
        public bool TimingExpired { get; private set; }

        protected DateTime CurrentTime
        {
            get
            {
                // Evaluated on every access, so changing UseLocalTime after construction switches
                // the clock for all later checks.
                if (this.UseLocalTime)
                    return TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Local);
                else
                    return DateTime.UtcNow;
            }
        }

        public bool UseLocalTime { get; set; }

        public bool CheckDue()
        {
            bool Result = this.TimingExpired ? false : this.CheckTimingDueBase();

            return Result;
        }

        protected void SetTimingExpired()
        {
            this.TimingExpired = true;
        }

        protected abstract bool CheckTimingDueBase();
    }
}
