namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The excluded days of a schedule form (editor template "DayExclusion").
    /// </summary>
    public class DayExclusionViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the exclusion applies.</summary>
        public bool Selected { get; set; }

        /// <summary>Gets or sets the excluded days.</summary>
        public List<DayOfWeek> DaysToExclude { get; set; }
    }
}
