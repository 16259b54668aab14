namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The Identity Broker product names (one instance, through SingletonBase).
    /// </summary>
    public sealed class ElmerioIdentityBrokerBranding : IIdentityBrokerBranding
    {
        private const string FullCompanyNameValue = "ELMERIO";

        private const string CompanyAndProductNameValue = "ELMERIO Identity Broker";

        /// <summary>
        /// Gets the single instance.
        /// </summary>
        public static ElmerioIdentityBrokerBranding Instance
        {
            get { return ZenmeDor.SingletonBase<ElmerioIdentityBrokerBranding, ElmerioIdentityBrokerBranding>.Instance; }
        }

        /// <inheritdoc/>
        public string FullCompanyName
        {
            get { return FullCompanyNameValue; }
        }

        /// <inheritdoc/>
        public string CompanyAndProductName
        {
            get { return CompanyAndProductNameValue; }
        }
    }
}
