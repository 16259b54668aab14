using System;
using System.Globalization;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains information relating to the Daily At Time From Date model display component.
    /// </summary>
    public class DailyAtTimeFromDateViewInformation : ITimingViewInformation
    {
        /// <summary>
        /// The default number of days to be executed.
        /// </summary>
        private const String DefaultNumberOfDays = "1";

        /// <summary>
        /// Gets or sets the the number of days to be executed.
        /// </summary>
        public String NumberOfDays { get; set; }

        /// <summary>
        /// The starting date in which the cycle will begin.
        /// </summary>
        private static readonly String DefaultStartFromDate;

        /// <summary>
        /// Gets or sets the starting date in which the cycle will begin.
        /// </summary>
        public String StartFromDate { get; set; }

        /// <summary>
        /// The default time that the occurence set will be fired.
        /// </summary>
        private static readonly String DefaultTime;

        /// <summary>
        /// Gets or sets the time that the occurrence set will be fired.
        /// </summary>
        public String Time { get; set; }

        /// <summary>
        /// Initializes the <see cref="DailyAtTimeFromDateViewInformation"/> class.
        /// </summary>
        static DailyAtTimeFromDateViewInformation()
        {
            // A static constructor runs once per application domain. Every instance therefore gets
            // the date of the type's first use, not the date of its own creation.
            // ToShortDateString follows the current culture.
            DefaultStartFromDate = DateTime.Today.ToShortDateString();
            // This uses a 24-hour invariant format, for example "14:05:00", so TimeSpan.TryParse
            // in the schedule validation reads it whatever the culture. Like the date, it is fixed
            // at first use of the type.
            DefaultTime = DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DailyAtTimeFromDateViewInformation"/> class.
        /// </summary>
        public DailyAtTimeFromDateViewInformation()
        {
            // Each new form starts from the shared defaults. NumberOfDays is text, so the form can
            // post back anything, and it is checked as an integer elsewhere.
            NumberOfDays = DefaultNumberOfDays;
            StartFromDate = DefaultStartFromDate;
            Time = DefaultTime;
        }
    }
}
