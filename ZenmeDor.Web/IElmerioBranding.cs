namespace ZenmeDor.Web
{
    /// <summary>
    /// The names a studio shows for its product.
    /// </summary>
    public interface IElmerioBranding
    {
        /// <summary>
        /// Gets the full company name.
        /// </summary>
        string FullCompanyName { get; }

        /// <summary>
        /// Gets the company and product name.
        /// </summary>
        string CompanyAndProductName { get; }

        /// <summary>
        /// Gets the product title (page titles, headings).
        /// </summary>
        string ProductTitle { get; }
    }
}
