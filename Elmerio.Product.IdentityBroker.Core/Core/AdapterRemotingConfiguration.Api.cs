namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The adapter configuration as the Connect web UI sends it to add or update an adapter through the API.
    /// </summary>
    public partial class AdapterRemotingConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterRemotingConfiguration"/> class from the settings of the web's adapter page.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="adapterName">Name of the adapter.</param>
        /// <param name="containerName">The LDAP container name.</param>
        /// <param name="groups">The groups of the adapter.</param>
        /// <param name="objectClass">The LDAP object class.</param>
        /// <param name="baseConnectorId">The connector the adapter reads.</param>
        /// <param name="distinguishedNameTemplate">The distinguished name template.</param>
        /// <param name="enabled">Whether the adapter is enabled.</param>
        /// <param name="inhibited">Whether the adapter is inhibited.</param>
        public AdapterRemotingConfiguration(Guid adapterId, string adapterName, string containerName, IEnumerable<Guid> groups,
            string objectClass, Guid baseConnectorId, string distinguishedNameTemplate, bool enabled, bool inhibited)
        {
            _AdapterId = adapterId;
            _AdapterName = adapterName;
            _ObjectClass = objectClass == null ? new string[0] : new[] { objectClass };
            _AdapterSchema = new IEntitySchema[0];
            ContainerName = containerName;
            Groups = groups == null ? new List<Guid>() : new List<Guid>(groups);
            BaseConnectorId = baseConnectorId;
            DistinguishedNameTemplate = distinguishedNameTemplate;
            Enabled = enabled;
            Inhibited = inhibited;
        }

        /// <summary>
        /// Gets the LDAP container name.
        /// </summary>
        public string ContainerName { get; private set; }

        /// <summary>
        /// Gets the groups of the adapter.
        /// </summary>
        public List<Guid> Groups { get; private set; }

        /// <summary>
        /// Gets the connector the adapter reads.
        /// </summary>
        public Guid BaseConnectorId { get; private set; }

        /// <summary>
        /// Gets the distinguished name template.
        /// </summary>
        public string DistinguishedNameTemplate { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the adapter is enabled.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the adapter is inhibited.
        /// </summary>
        public bool Inhibited { get; private set; }
    }
}
