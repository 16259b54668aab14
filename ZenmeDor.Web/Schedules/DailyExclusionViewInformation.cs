namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A daily exclusion period of a schedule form (editor template "DailyExclusion").
    /// </summary>
    public partial class DailyExclusionViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the exclusion applies.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the start time of the period.</summary>
        public string StartTime { get; set; }

        /// <summary>Gets or sets the end time of the period.</summary>
        public string EndTime { get; set; }

        /// <summary>Gets or sets the days the period applies on.</summary>
        public List<DayOfWeek> DaysExclusionApplies { get; set; }
    }
}
