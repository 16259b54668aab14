/*
 * Carries the company and product names used for display.
 */
using Elmerio.Product.IdentityBroker;

namespace Elmerio.IdentityBroker
{
    /// <summary>The branding from the configuration.</summary>
    public class IdentityBrokerBranding : IIdentityBrokerBranding
    {
        /// <summary>Creates the branding.</summary>
        public IdentityBrokerBranding(string fullCompanyName, string companyAndProductName)
        {
            // Null names become empty strings, so readers never have to check for null.
            FullCompanyName = fullCompanyName ?? string.Empty;
            CompanyAndProductName = companyAndProductName ?? string.Empty;
        }

        /// <inheritdoc />
        public string FullCompanyName { get; private set; }

        /// <inheritdoc />
        public string CompanyAndProductName { get; private set; }
    }
}
