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
    /// <summary>A connected client.</summary>
    public class BasicLDAPConnectionInformation
    {
        /// <summary>Creates the information.</summary>
        public BasicLDAPConnectionInformation(DateTime initialConnectTime, string address)
        {
            InitialConnectTime = initialConnectTime;
            Address = address;
        }

        /// <summary>When the client connected (UTC).</summary>
        public DateTime InitialConnectTime { get; private set; }

        /// <summary>The client's address.</summary>
        public string Address { get; private set; }
    }
}
