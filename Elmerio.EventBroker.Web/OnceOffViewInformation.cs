using System;
using System.Globalization;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains information relating to the Once Off model display component.
    /// </summary>
    public class OnceOffViewInformation : ITimingViewInformation
    {
        /// <summary>
        /// The default date that the occurrence set will be fired.
        /// </summary>
        private static readonly String DefaultDate;

        /// <summary>
        /// The default time that the occurrence set will be fired.
        /// </summary>
        private static readonly String DefaultTime;

        /// <summary>
        /// Initializes the <see cref="OnceOffViewInformation"/> class.
        /// </summary>
        static OnceOffViewInformation()
        {
            // Both static defaults come from the type's first use. Each form therefore takes its
            // own defaults from the moment it is created, since a stale moment is rejected by the
            // once-off validation.
            DefaultDate = DateTime.Today.ToShortDateString();
            // The invariant HH:mm:ss format keeps the value parseable by TimeSpan.TryParse
            // regardless of culture.
            DefaultTime = DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OnceOffViewInformation"/> class.
        /// </summary>
        public OnceOffViewInformation()
        {
            DateTime now = DateTime.Now;
            Date = now.Date.ToShortDateString();
            Time = now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Gets or sets the date the occurrence is fired.
        /// </summary>
        public String Date { get; set; }

        /// <summary>
        /// Gets or sets the time the occurrence is fired.
        /// </summary>
        public String Time { get; set; }
    }
}
