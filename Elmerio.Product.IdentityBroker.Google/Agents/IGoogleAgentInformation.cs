namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The configuration of a Google agent: the domain, and the service account it works as.
    /// </summary>
    public interface IGoogleAgentInformation
    {
        /// <summary>The primary domain of the Google account.</summary>
        string Domain { get; }

        /// <summary>The customer id of the Google account; lists read the whole customer when it is set.</summary>
        string Customer { get; }

        /// <summary>The client id of the service account.</summary>
        string ClientId { get; }

        /// <summary>The administrator the service account acts as.</summary>
        string ServiceAccountName { get; }

        /// <summary>The path of the service account's p12 key file.</summary>
        string KeyFileName { get; }

        /// <summary>The password of the key file.</summary>
        string KeyPassword { get; }

        /// <summary>The application name sent with each request.</summary>
        string GoogleApplicationName { get; }

        /// <summary>The number of entries a list request asks for at once.</summary>
        int PageSize { get; }

        /// <summary>How many entities are written at once; zero or less puts no limit.</summary>
        int MaxDegreeOfParallelism { get; }
    }
}
