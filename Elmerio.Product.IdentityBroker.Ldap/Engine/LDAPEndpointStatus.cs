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
    /// <summary>Whether the endpoint listens.</summary>
    public enum LDAPEndpointStatus
    {
        /// <summary>Listening.</summary>
        Enabled,
        /// <summary>Not listening.</summary>
        Disabled
    }
}
