namespace ZenmeDor.Communicator
{
    using System.ComponentModel.DataAnnotations;
    using ZenmeDor.Web;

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
}
