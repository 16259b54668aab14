namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A current alert of the service (API data contract).
    /// </summary>
    public class RemotingAlertInformation
    {
        /// <summary>
        /// Gets or sets the alert type name.
        /// </summary>
        public string AlertType { get; set; }

        /// <summary>
        /// Gets or sets the alert attributes by name.
        /// </summary>
        public Dictionary<string, object> Attributes { get; set; }
    }
}
