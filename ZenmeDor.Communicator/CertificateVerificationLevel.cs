namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Defines how the certificate of a TLS/SSL peer is verified.
    /// </summary>
    public enum CertificateVerificationLevel
    {
        /// <summary>
        /// The system's own verification applies.
        /// </summary>
        None,

        /// <summary>
        /// The peer's certificate is accepted despite verification errors.
        /// </summary>
        IgnoreErrors
    }
}
