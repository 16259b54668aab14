namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor.Web;

    /// <summary>
    /// The names the Identity Broker studio shows.
    /// </summary>
    public interface IIdentityBrokerBranding : IElmerioBranding
    {
    }

    /// <summary>
    /// The Identity Broker product names (one instance, through SingletonBase).
    /// </summary>
    public sealed class ElmerioIdentityBrokerBranding : IIdentityBrokerBranding
    {
        private const string FullCompanyNameValue = "ELMERIO";

        private const string CompanyAndProductNameValue = "ELMERIO Identity Broker";

        private const string ProductTitleValue = "Identity Broker";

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

        /// <inheritdoc/>
        public string ProductTitle
        {
            get { return ProductTitleValue; }
        }
    }
}
