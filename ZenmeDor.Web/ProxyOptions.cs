namespace ZenmeDor.Web
{
    /// <summary>How a communicator reaches its server through a proxy.</summary>
    public enum ProxyOptions
    {
        /// <summary>No proxy.</summary>
        None,

        /// <summary>The system's default proxy.</summary>
        DefaultProxy,

        /// <summary>The proxy at a given address.</summary>
        Custom
    }
}
