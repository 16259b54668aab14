namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The branding of the product.</summary>
    public interface IElmerioBranding
    {
        /// <summary>The full company name.</summary>
        string FullCompanyName { get; }

        /// <summary>The company and product name.</summary>
        string CompanyAndProductName { get; }
    }
}
