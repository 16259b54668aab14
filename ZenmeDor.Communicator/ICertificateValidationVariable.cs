using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents the TLS/SSL certificate validation configured for a peer.
    /// </summary>
    public interface ICertificateValidationVariable
    {
        /// <summary>
        /// Gets how the peer's certificate is verified.
        /// </summary>
        CertificateVerificationLevel VerificationLevel { get; }

        /// <summary>
        /// Writes the validation settings into a configuration element.
        /// </summary>
        /// <param name="configuration">The element to add the settings to.</param>
        void MergeConfiguration(XElement configuration);
    }
}
