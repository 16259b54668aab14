using System;
using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// The TLS/SSL certificate validation configured for a peer, kept in the <c>ignoreCertificateError</c> attribute.
    /// </summary>
    public class CertificateValidationVariable : ICertificateValidationVariable
    {
        /// <summary>
        /// Initializes the validation settings.
        /// </summary>
        /// <param name="verificationLevel">How the peer's certificate is verified.</param>
        public CertificateValidationVariable(CertificateVerificationLevel verificationLevel)
        {
            this.VerificationLevel = verificationLevel;
        }

        /// <summary>
        /// Gets how the peer's certificate is verified.
        /// </summary>
        public CertificateVerificationLevel VerificationLevel { get; private set; }

        /// <summary>
        /// Writes the <c>ignoreCertificateError</c> attribute into the configuration element.
        /// </summary>
        /// <param name="configuration">The element to add the settings to.</param>
        public void MergeConfiguration(XElement configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            configuration.SetAttributeValue(CredentialsCommunicatorConstants.IgnoreCertificateErrorAttributeName, this.VerificationLevel == CertificateVerificationLevel.IgnoreErrors);
        }
    }
}
