using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
using Elmerio.Product.IdentityBroker.ChangeLog.Entity;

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
