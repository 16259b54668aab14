using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents the information needed by a network communicator to communicate using the Framework.Communicator plug-in model.
    /// </summary>
    public abstract class NetCommunicatorInformationBase : CredentialsCommunicatorInformationBase, INetCommunicatorInformation
    {
        /// <summary>
        /// Initializes the network communicator information.
        /// </summary>
        /// <param name="credentialsOptions">The credentials options to use for authenticating with the peer.</param>
        /// <param name="customCredentials">The named or unnamed credentials for authenticating with the peer.</param>
        /// <param name="uri">The URI of the peer with which the communicator is to communicate.</param>
        /// <param name="certificates">The certificate collection to use for X.509 client certificate authentication with the peer.</param>
        /// <param name="certificateValidation">The TLS/SSL certificate validation to perform.</param>
        /// <param name="preauthenticate">Indicates whether to use preauthentication for HTTP requests.</param>
        /// <param name="useDefaultTimeout">Indicates whether to use the default timeout for requests.</param>
        /// <param name="timeout">The timeout for requests.</param>
        protected NetCommunicatorInformationBase(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout) : base(credentialsOptions, customCredentials)
        {
            // Values are stored exactly as they are given, with no null checks or copies; the
            // certificate array is shared with the caller.
            this.Uri = uri;
            this.Certificates = certificates;
            this.CertificateValidation = certificateValidation;
            this.Preauthenticate = preauthenticate;
            this.UseDefaultTimeout = useDefaultTimeout;
            this.Timeout = timeout;
        }

        /// <summary>
        /// Gets and sets the URI of the peer with which the communicator is to communicate.
        /// </summary>
        public Uri Uri { get; set; }

        /// <summary>
        /// Gets and sets the certificate collection to be use for X.509 client certificate authentication with the peer.
        /// </summary>
        public X509Certificate[] Certificates { get; set; }

        /// <summary>
        /// Gets and sets the TLS/SSL certificate validation to be performed.
        /// </summary>
        public ICertificateValidationVariable CertificateValidation { get; set; }

        /// <summary>
        /// Gets and sets whether to use preauthentication for HTTP requests.
        /// </summary>
        public bool Preauthenticate { get; set; }

        /// <summary>
        /// Gets and sets whether to use the default timeout for requests.
        /// </summary>
        public bool UseDefaultTimeout { get; set; }

        /// <summary>
        /// Gets and sets the timeout for requests.
        /// </summary>
        public TimeSpan Timeout { get; set; }
    }
}
