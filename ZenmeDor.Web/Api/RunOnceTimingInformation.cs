namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A timing that runs once (API data contract).
    /// </summary>
    public class RunOnceTimingInformation
    {
        /// <summary>
        /// Gets or sets when the run happens.
        /// </summary>
        public DateTime RunTime { get; set; }
    }
}
