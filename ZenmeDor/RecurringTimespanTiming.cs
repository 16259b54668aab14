using System;

namespace ZenmeDor
{
    /// <summary>
    /// Due once for every period boundary that is reached; the timing never expires.
    /// </summary>
    public class RecurringTimespanTiming : TimingBase
    {
        private const string TimeSpanNotGreaterThanZeroError = "Must be greater than zero.";

        private readonly TimeSpan _TimeSpan;
        private DateTime _NextCheckDue;

        /// <summary>
        /// The first due time is one period after now, in local time when useLocalTime is set, else
        /// in UTC.
        /// </summary>
        public RecurringTimespanTiming(TimeSpan timeSpan, bool useLocalTime = false)
            : this(timeSpan, DateTime.UtcNow.Add(timeSpan), useLocalTime)
        {
        }

        public RecurringTimespanTiming(TimeSpan timeSpan, DateTime firstDue, bool useLocalTime = false)
        {
            if (timeSpan <= TimeSpan.Zero)
                throw new ArgumentOutOfRangeException("timeSpan", TimeSpanNotGreaterThanZeroError);

            _TimeSpan = timeSpan;
            this.UseLocalTime = useLocalTime;
            // In local time the first due time is one period after the local now, on the clock it is
            // checked against; otherwise firstDue is used.
            this._NextCheckDue = this.UseLocalTime ? this.CurrentTime.Add(timeSpan) : firstDue;

            // Skips boundaries that have already passed: firstDue 02:00, period one day, now 10:00
            // gives next due 02:00 tomorrow. A period of zero would loop forever, which is why it
            // is rejected above.
            while (_NextCheckDue < this.CurrentTime)
                _NextCheckDue = _NextCheckDue.Add(_TimeSpan);
        }

        protected override bool CheckTimingDueBase()
        {
            bool Result;

            // Only one period is added per due check, so after a long gap consecutive checks
            // report due until the schedule catches up with the current time.
            if (this.CurrentTime >= _NextCheckDue)
            {
                Result = true;
                _NextCheckDue = _NextCheckDue.Add(_TimeSpan);
            }
            else Result = false;

            return Result;
        }
    }
}
