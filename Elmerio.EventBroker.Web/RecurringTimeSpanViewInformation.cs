/*
 * Supplies default form values for a recurring schedule as strings: a thirty-second interval,
 * starting from today's date and time.
 */
using System;
using System.Globalization;

namespace Elmerio.EventBroker.Web
{
    public class RecurringTimeSpanViewInformation : ITimingViewInformation
    {
        /// <summary>
        /// TimeSpan text of hours, minutes and seconds, so thirty seconds.
        /// </summary>
        private const string DefaultTimeSpan = "00:00:30";
        private static readonly string DefaultStartFromDate;
        private static readonly string DefaultStartFromTime;

        public RecurringTimeSpanViewInformation()
        {
            RecurringTimeSpan = DefaultTimeSpan;
            StartFromDate = DefaultStartFromDate;
            StartFromTime = DefaultStartFromTime;
        }

        public string RecurringTimeSpan { get; set; }

        public string StartFromDate { get; set; }

        public string StartFromTime { get; set; }

        /// <summary>
        /// Runs once, before the first instance is built. Every later instance therefore shares the
        /// date and time of first use, not its own creation time.
        /// </summary>
        static RecurringTimeSpanViewInformation()
        {
            // The date uses the current culture's short format. The time is invariant 24-hour, for
            // example 14:05:09.
            DefaultStartFromDate = DateTime.Today.ToShortDateString();
            DefaultStartFromTime = DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }
    }
}
