namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract CSVConnectorApiInformation, as the web clients send and receive it.
    /// </summary>
    public class CSVConnectorApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the share of entities an import may delete (0 to 1).</summary>
        public double DeletionThreshold { get; set; }

        /// <summary>Gets or sets a value indicating whether runs missed while blocked are queued.</summary>
        public bool QueueMissed { get; set; }

        /// <summary>Gets or sets the agents of the connector by their role.</summary>
        public Dictionary<string, Guid> Agents { get; set; }

        /// <summary>Gets or sets the CSV settings.</summary>
        public CSVConnectorExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The settings of a CSV connector.
    /// </summary>
    public class CSVConnectorExtendedInformation
    {
        /// <summary>Gets or sets the path of the file.</summary>
        public string Path { get; set; }

        /// <summary>Gets or sets a value indicating whether the file is local to the service (else read through an FTP agent).</summary>
        public bool Local { get; set; }
    }
}
