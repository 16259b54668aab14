/*
 * Holds an adapter's identity, container name, enabled state and object class, set once at
 * construction.
 */
using System;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>The configuration of an in-memory adapter.</summary>
    public class AdapterConfiguration : IAdapterConfiguration
    {
        /// <summary>Creates the configuration.</summary>
        public AdapterConfiguration(Guid id, string containerName, bool enabled, string objectClass)
        {
            Id = id;
            ContainerName = containerName;
            // InMemoryAdapter passes true here when its configuration element has no enabled
            // attribute.
            Enabled = enabled;
            ObjectClass = objectClass;
        }

        /// <inheritdoc />
        public Guid Id { get; private set; }
        /// <inheritdoc />
        public string ContainerName { get; private set; }
        /// <inheritdoc />
        public bool Enabled { get; private set; }
        /// <inheritdoc />
        public string ObjectClass { get; private set; }
    }
}
