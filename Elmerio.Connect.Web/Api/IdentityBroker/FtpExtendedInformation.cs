namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor.Communicator;
    using ZenmeDor.Web;

    /// <summary>
    /// The settings of an FTP agent: the server, its credentials, its proxy, timeouts and transfer options.
    /// </summary>
    public class FtpExtendedInformation
    {
        /// <summary>Gets or sets the address of the server.</summary>
        public string Uri { get; set; }

        /// <summary>Gets or sets which credentials are given to the server.</summary>
        public CredentialsOptions CredentialsOptions { get; set; }

        /// <summary>Gets or sets the credentials given to the server (with <see cref="ZenmeDor.Communicator.CredentialsOptions.PerAllocatedUser"/>).</summary>
        public FtpExtendedCredentials CustomCredentials { get; set; }

        /// <summary>Gets or sets a value indicating whether the default timeout is used.</summary>
        public bool UseDefaultTimeout { get; set; }

        /// <summary>Gets or sets the timeout of a request in ticks.</summary>
        public long? TimeoutPeriodTicks { get; set; }

        /// <summary>Gets or sets a value indicating whether credentials are sent with the first request.</summary>
        public bool Preauthenticate { get; set; }

        /// <summary>Gets or sets how the proxy is used.</summary>
        public ProxyOptions ProxyOptions { get; set; }

        /// <summary>Gets or sets the address of the proxy.</summary>
        public string ProxyUri { get; set; }

        /// <summary>Gets or sets which credentials are given to the proxy.</summary>
        public CredentialsOptions ProxyCredentialsOptions { get; set; }

        /// <summary>Gets or sets the credentials given to the proxy.</summary>
        public FtpExtendedCredentials ProxyCustomCredentials { get; set; }

        /// <summary>Gets or sets a value indicating whether the connection is secured with SSL.</summary>
        public bool EnableSsl { get; set; }

        /// <summary>Gets or sets how the server's certificate is checked.</summary>
        public FtpExtendedCertValidation CertificateValidation { get; set; }

        /// <summary>Gets or sets a value indicating whether passive transfers are used.</summary>
        public bool UsePassive { get; set; }

        /// <summary>Gets or sets a value indicating whether files are transferred as binary.</summary>
        public bool UseBinary { get; set; }

        /// <summary>Gets or sets the timeout of reading and writing in ticks.</summary>
        public long ReadWriteTimeoutTicks { get; set; }

        /// <summary>Gets or sets a value indicating whether the connection is kept open between requests.</summary>
        public bool KeepAlive { get; set; }
    }
}
