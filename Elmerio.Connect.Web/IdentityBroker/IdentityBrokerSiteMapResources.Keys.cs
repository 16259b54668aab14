namespace Elmerio.Connect.Web.Extensions.SiteMap
{
    /// <summary>
    /// Site map keys the controllers name through <c>nameof</c> on this class: each names the
    /// "…Title" and "…Description" resources of its page.
    /// </summary>
    public partial class IdentityBrokerSiteMapResources
    {
        /// <summary>The adapter details page.</summary>
        public const string AdapterAdapterDetails = "AdapterAdapterDetails";

        /// <summary>The page choosing the source of a new transformation.</summary>
        public const string AdapterChooseTransformationSource = "AdapterChooseTransformationSource";

        /// <summary>The connector list.</summary>
        public const string ConnectorIndex = "ConnectorIndex";
    }
}
