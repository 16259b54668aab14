namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract FtpAgentApiInformation, as the web clients send and receive it.
    /// </summary>
    public class FtpAgentApiInformation
    {
        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the FTP settings.</summary>
        public FtpExtendedInformation Extended { get; set; }
    }
}
