namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The configuration of a Google agent, as read from its configuration element.
    /// </summary>
    public class GoogleAgentInformation : IGoogleAgentInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleAgentInformation"/> class.
        /// </summary>
        public GoogleAgentInformation(string domain, string customer, string clientId, string serviceAccountName, string keyFileName, string keyPassword, string googleApplicationName, int pageSize, int maxDegreeOfParallelism)
        {
            this.Domain = domain;
            this.Customer = customer;
            this.ClientId = clientId;
            this.ServiceAccountName = serviceAccountName;
            this.KeyFileName = keyFileName;
            this.KeyPassword = keyPassword;
            this.GoogleApplicationName = googleApplicationName;
            this.PageSize = pageSize;
            this.MaxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        /// <inheritdoc />
        public string Domain { get; }

        /// <inheritdoc />
        public string Customer { get; }

        /// <inheritdoc />
        public string ClientId { get; }

        /// <inheritdoc />
        public string ServiceAccountName { get; }

        /// <inheritdoc />
        public string KeyFileName { get; }

        /// <inheritdoc />
        public string KeyPassword { get; }

        /// <inheritdoc />
        public string GoogleApplicationName { get; }

        /// <inheritdoc />
        public int PageSize { get; }

        /// <inheritdoc />
        public int MaxDegreeOfParallelism { get; }
    }
}
