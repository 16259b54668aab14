namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of an adapter as the API reports it (API data contract).
    /// </summary>
    public class AdapterRemotingConfigurationInformation
    {
        /// <summary>
        /// Gets or sets the adapter identifier.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the adapter name.
        /// </summary>
        public string AdapterName { get; set; }

        /// <summary>
        /// Gets or sets the connector the adapter reads.
        /// </summary>
        public Guid BaseConnectorId { get; set; }

        /// <summary>
        /// Gets or sets the name of that connector.
        /// </summary>
        public string BaseConnectorName { get; set; }

        /// <summary>
        /// Gets or sets the LDAP container name.
        /// </summary>
        public string ContainerName { get; set; }

        /// <summary>
        /// Gets or sets the LDAP object class.
        /// </summary>
        public string ObjectClass { get; set; }

        /// <summary>
        /// Gets or sets the distinguished name template.
        /// </summary>
        public string DistinguishedNameTemplate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the adapter is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the adapter is inhibited.
        /// </summary>
        public bool Inhibited { get; set; }

        /// <summary>
        /// Gets or sets the groups of the adapter.
        /// </summary>
        public Guid[] Groups { get; set; }
    }
}
