namespace ZenmeDor
{
    /// <summary>
    /// Holds the identity brokers service constants
    /// </summary>
    public static class IdentityBrokerEngineConstants
    {
        /// <summary>
        ///     The URL for contacting the remote XML adapter remoting endpoint.
        /// </summary>
        public const string RemoteXmlAdapterRemotingUrl = "RemoteXmlAdapter.svc";

        /// <summary>
        ///     Path format for the base location of the service endpoint.
        /// </summary>
        /// <remarks>
        ///     All constructed URLs are built on the foundation of this constant.
        /// </remarks>
        public const string BaseServiceHostUrl = "http://{0}:59990/IdentityBroker/";
    }
}
