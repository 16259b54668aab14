namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Holds possible selections for standards based Active Directory Agents.
    /// </summary>
    public enum StandardADAgentSelection
    {
        /// <summary>
        /// Basic means that the authentication will be performed using <see cref="System.DirectoryServices.AuthenticationTypes.None"/>.
        /// </summary>
        Basic,

        /// <summary>
        /// Secure means that the authentication will be performed using <see cref="System.DirectoryServices.AuthenticationTypes.Secure"/>.
        /// </summary>
        Secure,

        /// <summary>
        /// Anonymous means that the authentication will be performed using <see cref="System.DirectoryServices.AuthenticationTypes.Anonymous"/>.
        /// </summary>
        Anonymous,

        /// <summary>
        /// Custom means that the authentication will be performed using the authentication type specified.
        /// </summary>
        Custom,
    }
}
