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
    /// <summary>A container.</summary>
    public class ContainerMetadata : IContainerMetadata
    {
        /// <summary>Creates the container.</summary>
        public ContainerMetadata(Guid containerId, DistinguishedName dn)
        {
            ContainerId = containerId.ToString();
            DN = dn;
        }

        /// <inheritdoc />
        public string ContainerId { get; private set; }

        /// <inheritdoc />
        public DistinguishedName DN { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return DN.ToString();
        }
    }
}
