namespace Elmerio.Product.IdentityBroker
{
    using System.Security.Cryptography.X509Certificates;
    using ZenmeDor.Communicator;

    /// <summary>
    /// How an FTP agent checks its server's certificate.
    /// </summary>
    public class FtpExtendedCertValidation
    {
        /// <summary>Gets or sets whether certificate errors are ignored.</summary>
        public CertificateVerificationLevel VerificationLevel { get; set; }

        /// <summary>Gets or sets the subject name the certificate must have.</summary>
        public string SubjectName { get; set; }

        /// <summary>Gets or sets the certificate chain errors that are allowed.</summary>
        public X509ChainStatusFlags IgnoredFlags { get; set; }
    }
}
