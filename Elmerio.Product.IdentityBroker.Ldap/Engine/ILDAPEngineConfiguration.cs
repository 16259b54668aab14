using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The engine's settings.</summary>
    public interface ILDAPEngineConfiguration
    {
        /// <summary>"localhost" or a numeric IP address.</summary>
        string IPAddress { get; }

        /// <summary>The TCP port.</summary>
        int PortNumber { get; }

        /// <summary>The most operations one bulk update may carry.</summary>
        int MaxOperations { get; }
    }
}
