namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the filter of a group transformation's related entities.
    /// </summary>
    public class FilterApiInformation
    {
        /// <summary>Gets or sets the filter type (its factory name).</summary>
        public string FilterType { get; set; }

        /// <summary>Gets or sets the field filtered.</summary>
        public GroupedNameValueCollectionKey FilteredField { get; set; }

        /// <summary>Gets or sets the values let through.</summary>
        public List<string> SerializedWhiteList { get; set; }
    }
}
