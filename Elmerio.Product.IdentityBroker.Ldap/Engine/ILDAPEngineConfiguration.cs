namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The engine's settings.</summary>
    public interface ILDAPEngineConfiguration
    {
        /// <summary>"localhost" or a numeric IP address.</summary>
        string IPAddress { get; }

        /// <summary>The TCP port.</summary>
        int PortNumber { get; }

        /// <summary>The most operations one bulk update may carry.</summary>
        int MaxOperations { get; }
    }
}
