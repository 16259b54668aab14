using System;
using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Reads certificate validation settings from configuration.
    /// </summary>
    public static class CertificateValidationExtensions
    {
        /// <summary>
        /// Reads the certificate validation that <see cref="ICertificateValidationVariable.MergeConfiguration"/> wrote.
        /// </summary>
        /// <param name="communicatorElement">The configuration for the communicator.</param>
        /// <returns>The certificate validation settings.</returns>
        public static ICertificateValidationVariable RetrieveCertificateValidationVariable(this XElement communicatorElement)
        {
            if (communicatorElement == null)
            {
                throw new ArgumentNullException("communicatorElement");
            }

            bool ignoreCertificateError = communicatorElement.AttributeBooleanValue(CredentialsCommunicatorConstants.IgnoreCertificateErrorAttributeName, NetCommunicatorConstants.IgnoreCertificateErrorAttributeDefault);

            return new CertificateValidationVariable(ignoreCertificateError ? CertificateVerificationLevel.IgnoreErrors : CertificateVerificationLevel.None);
        }
    }
}
