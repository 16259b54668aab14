namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract PlaceholderConnectorApiInformation, as the web clients send and receive it.
    /// </summary>
    public class PlaceholderConnectorApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the share of entities an import may delete (0 to 1).</summary>
        public double DeletionThreshold { get; set; }

        /// <summary>Gets or sets a value indicating whether runs missed while blocked are queued.</summary>
        public bool QueueMissed { get; set; }

        /// <summary>Gets or sets the agents of the connector by their role (none).</summary>
        public Dictionary<string, Guid> Agents { get; set; }
    }
}
