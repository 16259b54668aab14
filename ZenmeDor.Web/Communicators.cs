namespace ZenmeDor.Communicator
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Security.Cryptography.X509Certificates;
    using ZenmeDor.Web;

    /// <summary>Settings of a plain network communicator, as edited in the studio.</summary>
    public class NetCommunicatorViewInformation : CredentialsCommunicatorViewInformation
    {
        /// <summary>Gets or sets the address.</summary>
        public string Uri { get; set; }

        /// <summary>Gets or sets a value indicating whether credentials are sent with the first request.</summary>
        public bool Preauthenticate { get; set; }

        /// <summary>Gets or sets a value indicating whether the default timeout is used.</summary>
        public bool UseDefaultTimeout { get; set; }

        /// <summary>Gets or sets the timeout of a request.</summary>
        public TimeSpan Timeout { get; set; }

        /// <summary>Gets or sets whether certificate errors are ignored.</summary>
        public CertificateVerificationLevel IgnoreCertificateErrorsLevel { get; set; }

        /// <summary>Gets or sets the subject name the certificate must have.</summary>
        public string CertificateSubjectName { get; set; }

        /// <summary>Gets or sets the certificate chain errors that are allowed, one a flag.</summary>
        public X509ChainStatusFlags[] AllowedCertificateFlags { get; set; }
    }

    /// <summary>Settings of an HTTP communicator, as edited in the studio.</summary>
    public class HttpCommunicatorViewInformation
    {
    }

    /// <summary>Credentials of a communicator, as edited in the studio.</summary>
    public class CredentialsCommunicatorViewInformation
    {
        /// <summary>Gets or sets which credentials are given.</summary>
        public CredentialsOptions CredentialsOptions { get; set; }

        /// <summary>Gets or sets the user name (with <see cref="ZenmeDor.Communicator.CredentialsOptions.PerAllocatedUser"/>).</summary>
        public string UserName { get; set; }

        /// <summary>Gets or sets the password (with <see cref="ZenmeDor.Communicator.CredentialsOptions.PerAllocatedUser"/>).</summary>
        [DataType(DataType.Password)]
        public string Password { get; set; }
    }

    /// <summary>Proxy settings of a communicator, as edited in the studio.</summary>
    public class ProxyCommunicatorViewInformation : NetCommunicatorViewInformation
    {
        /// <summary>Gets or sets how the proxy is used.</summary>
        public ProxyOptions ProxyOptions { get; set; }

        /// <summary>Gets or sets the address of the proxy (with <see cref="ZenmeDor.Web.ProxyOptions.Custom"/>).</summary>
        public string ProxyUri { get; set; }

        /// <summary>Gets or sets which credentials are given to the proxy.</summary>
        public CredentialsOptions ProxyCredentialsOptions { get; set; }

        /// <summary>Gets or sets the user name given to the proxy.</summary>
        public string ProxyUserName { get; set; }

        /// <summary>Gets or sets the password given to the proxy.</summary>
        [DataType(DataType.Password)]
        public string ProxyPassword { get; set; }
    }

    /// <summary>Settings of a WCF communicator, as edited in the studio.</summary>
    public class WcfCommunicatorViewInformation
    {
    }
}

namespace ZenmeDor.Web
{
    /// <summary>How a communicator reaches its server through a proxy.</summary>
    public enum ProxyOptions
    {
        /// <summary>No proxy.</summary>
        None,

        /// <summary>The system's default proxy.</summary>
        DefaultProxy,

        /// <summary>The proxy at a given address.</summary>
        Custom
    }
}
