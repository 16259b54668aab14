namespace ZenmeDor
{
    using System;

    /// <summary>
    /// Defines a period between two dates.
    /// </summary>
    public struct DatesExclusionPeriod
    {
        /// <summary>
        /// Last date of the period.
        /// </summary>
        public DateTime EndDate;

        /// <summary>
        /// First date of the period.
        /// </summary>
        public DateTime StartDate;
    }
}
