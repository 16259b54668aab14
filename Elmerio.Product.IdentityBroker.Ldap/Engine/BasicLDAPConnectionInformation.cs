using System;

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
