namespace ZenmeDor.Communicator
{
    using System;
    using System.Security.Cryptography.X509Certificates;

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
}
