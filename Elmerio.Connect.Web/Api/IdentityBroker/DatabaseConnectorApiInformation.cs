namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract DatabaseConnectorApiInformation, as the web clients send and receive it.
    /// </summary>
    public class DatabaseConnectorApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the share of entities an import may delete (0 to 1).</summary>
        public double DeletionThreshold { get; set; }

        /// <summary>Gets or sets a value indicating whether runs missed while blocked are queued.</summary>
        public bool QueueMissed { get; set; }

        /// <summary>Gets or sets the agents of the connector by their role ("DatabaseAgent").</summary>
        public Dictionary<string, Guid> Agents { get; set; }

        /// <summary>Gets or sets the table settings.</summary>
        public DatabaseConnectorExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The table a database connector reads and writes, how it is filtered and ordered, and its change column.
    /// </summary>
    public class DatabaseConnectorExtendedInformation
    {
        /// <summary>Gets or sets the owner (schema) of the table.</summary>
        public string Owner { get; set; }

        /// <summary>Gets or sets the table.</summary>
        public string Table { get; set; }

        /// <summary>Gets or sets the number of rows read at once.</summary>
        public int ReadThreshold { get; set; }

        /// <summary>Gets or sets the filter of the rows.</summary>
        public string Filter { get; set; }

        /// <summary>Gets or sets the order of the rows.</summary>
        public string Order { get; set; }

        /// <summary>Gets or sets the column that tells when a row changed.</summary>
        public string ModifiedColumn { get; set; }
    }
}
