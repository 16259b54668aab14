using System;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents the information a network communicator needs to reach its peer.
    /// </summary>
    public interface INetCommunicatorInformation : ICredentialsCommunicatorInformation
    {
        /// <summary>
        /// Gets the URI of the peer.
        /// </summary>
        Uri Uri { get; }

        /// <summary>
        /// Gets the client certificates presented to the peer.
        /// </summary>
        X509Certificate[] Certificates { get; }

        /// <summary>
        /// Gets the TLS/SSL certificate validation to perform.
        /// </summary>
        ICertificateValidationVariable CertificateValidation { get; }

        /// <summary>
        /// Gets whether to preauthenticate HTTP requests.
        /// </summary>
        bool Preauthenticate { get; }

        /// <summary>
        /// Gets whether the consumer keeps its own default timeout.
        /// </summary>
        bool UseDefaultTimeout { get; }

        /// <summary>
        /// Gets the timeout for requests.
        /// </summary>
        TimeSpan Timeout { get; }
    }
}
