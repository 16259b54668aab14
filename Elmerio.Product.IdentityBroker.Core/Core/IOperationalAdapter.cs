using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>An adapter with its configuration.</summary>
    public interface IOperationalAdapter
    {
        /// <summary>The adapter.</summary>
        IAdapter Adapter { get; }

        /// <summary>Its configuration.</summary>
        IAdapterConfiguration Configuration { get; }
    }
}
