namespace Elmerio.EventBroker.Web
{
    using System;

    /// <summary>
    /// Defines view inputs for a operation that is scheduled weekly on day, at time starting from the date.
    /// </summary>
    public class WeeklyOnDayAtTimeFromDateViewInformation : ITimingViewInformation
    {
        /// <summary>
        /// Default number of weeks.
        /// </summary>
        const string DefaultNumberOfWeeks = "1";

        /// <summary>
        /// Default date from which to start.
        /// </summary>
        static readonly string DefaultStartFromDate;

        /// <summary>
        /// Default time from which to start.
        /// </summary>
        static readonly string DefaultStartFromTime;

        /// <summary>
        /// Initializes a new instance of the WeeklyOnDayAtTimeFromDateViewInformation class.
        /// </summary>
        public WeeklyOnDayAtTimeFromDateViewInformation()
        {
            // DayOfWeek is not set here and defaults to Sunday.
            NumberOfWeeks = DefaultNumberOfWeeks;
            // The static constructor runs once per application domain before the first instance,
            // so every instance gets the date and time of the type's first use, not of its own
            // creation.
            StartFromDate = DefaultStartFromDate;
            Time = DefaultStartFromTime;
        }

        /// <summary>
        /// Gets or sets the input for the number of weeks.
        /// </summary>
        public string NumberOfWeeks { get; set; }
            
        /// <summary>
        /// Gets or sets day of week
        /// </summary>
        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the input for the date from which to start.
        /// </summary>
        public string StartFromDate { get; set; }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static WeeklyOnDayAtTimeFromDateViewInformation()
        {
            // Get the default start from date.
            var startDate = System.DateTime.Today;
            // The date follows the current thread culture, while the time below is fixed to
            // invariant 24-hour form; for example, 2:05:09 pm becomes "14:05:09".
            DefaultStartFromDate = startDate.ToShortDateString();

            // Get the current time as 24 hour clock.
            DefaultStartFromTime = DateTime.Now.ToString(
                    "HH:mm:ss",
                    System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }
    }
}
