namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of an adapter as the web sends it to add or update it (API data contract).
    /// </summary>
    public class AdapterRemotingConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterRemotingConfiguration"/> class (deserialization).
        /// </summary>
        public AdapterRemotingConfiguration()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterRemotingConfiguration"/> class.
        /// </summary>
        public AdapterRemotingConfiguration(Guid adapterId, string adapterName, string containerName, IEnumerable<Guid> groups, string objectClass, Guid baseConnectorId, string distinguishedNameTemplate, bool enabled, bool inhibited)
        {
            AdapterId = adapterId;
            AdapterName = adapterName;
            ContainerName = containerName;
            Groups = groups == null ? new List<Guid>() : new List<Guid>(groups);
            ObjectClass = objectClass;
            BaseConnectorId = baseConnectorId;
            DistinguishedNameTemplate = distinguishedNameTemplate;
            Enabled = enabled;
            Inhibited = inhibited;
        }

        /// <summary>
        /// Gets or sets the adapter identifier.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the adapter name.
        /// </summary>
        public string AdapterName { get; set; }

        /// <summary>
        /// Gets or sets the LDAP container name.
        /// </summary>
        public string ContainerName { get; set; }

        /// <summary>
        /// Gets or sets the groups of the adapter.
        /// </summary>
        public List<Guid> Groups { get; set; }

        /// <summary>
        /// Gets or sets the LDAP object class.
        /// </summary>
        public string ObjectClass { get; set; }

        /// <summary>
        /// Gets or sets the connector the adapter reads.
        /// </summary>
        public Guid BaseConnectorId { get; set; }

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
    }
}
