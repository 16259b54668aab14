namespace ZenmeDor.Communicator
{
    /// <summary>
    /// How a web service communicator reaches the service through a proxy.
    /// </summary>
    public enum ProxyOptions
    {
        /// <summary>No proxy.</summary>
        None,

        /// <summary>The system's default proxy.</summary>
        DefaultProxy
    }
}
