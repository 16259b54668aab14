using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A container.</summary>
    public interface IContainerMetadata
    {
        /// <summary>The container id as text.</summary>
        string ContainerId { get; }

        /// <summary>Its DN.</summary>
        DistinguishedName DN { get; }
    }
}
