using System;
using System.Globalization;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Contains information relating to the Expiry Timing Model display component.
    /// </summary>
    public class ExpiryTimingViewInformation : ITimingViewInformation
    {
        /// <summary>
        /// The default expiry date.
        /// </summary>
        private static readonly String DefaultExpiryDate;

        /// <summary>
        /// The default expiry time.
        /// </summary>
        private static readonly String DefaultExpiryTime;

        /// <summary>
        /// Initializes the <see cref="ExpiryTimingViewInformation"/> class.
        /// </summary>
        static ExpiryTimingViewInformation()
        {
            // AddMonths clamps to the end of the shorter month. For example, 31 January gives 28
            // or 29 February. The value is fixed when the type is first used.
            DefaultExpiryDate = DateTime.Today.AddMonths(1).ToShortDateString();
            // The time is in invariant 24-hour form, for example "09:30:00", and is taken from the
            // moment the type is first used, not when each instance is created.
            DefaultExpiryTime = DateTime.Now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpiryTimingViewInformation"/> class.
        /// </summary>
        public ExpiryTimingViewInformation()
        {
            DateTime now = DateTime.Now;
            ExpiryDate = now.Date.AddMonths(1).ToShortDateString();
            ExpiryTime = now.ToString("HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ExpiryTimingViewInformation"/> is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        public Boolean Selected { get; set; }

        /// <summary>
        /// Gets or sets the expiry date.
        /// </summary>
        /// <value>
        /// The expiry date.
        /// </value>
        public String ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the expiry time.
        /// </summary>
        /// <value>
        /// The expiry time.
        /// </value>
        public String ExpiryTime { get; set; }
    }
}
