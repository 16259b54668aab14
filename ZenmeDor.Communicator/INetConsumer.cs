using System;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents a network client that a network communicator configures.
    /// </summary>
    public interface INetConsumer
    {
        /// <summary>
        /// Gets or sets the client certificates presented to the peer.
        /// </summary>
        X509Certificate[] Certificates { get; set; }

        /// <summary>
        /// Gets or sets whether to preauthenticate HTTP requests.
        /// </summary>
        bool Preauthenticate { get; set; }

        /// <summary>
        /// Gets or sets the timeout for requests.
        /// </summary>
        TimeSpan Timeout { get; set; }
    }
}
