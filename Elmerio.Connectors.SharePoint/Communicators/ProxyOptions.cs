namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// How a web service communicator reaches the service through a proxy.
    /// </summary>
    public enum ProxyOptions
    {
        /// <summary>No proxy.</summary>
        None,

        /// <summary>The system's default proxy.</summary>
        DefaultProxy
    }
}
