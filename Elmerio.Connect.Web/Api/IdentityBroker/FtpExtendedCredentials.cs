namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A user name and password an FTP agent gives to its server or proxy.
    /// </summary>
    public class FtpExtendedCredentials
    {
        /// <summary>Gets or sets the user name.</summary>
        public string UserName { get; set; }

        /// <summary>Gets or sets the password.</summary>
        public string Password { get; set; }
    }
}
