namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// Fields the Identity Broker adds to connector entities for change detection.
    /// </summary>
    public struct ChangeDetectionConstants
    {
        /// <summary>The field that holds the Identity Broker id of a connector entity.</summary>
        public static readonly GroupedNameValueCollectionKey ConnectorEntityIdBreadcrumbField = "ConnectorEntityIdBreadcrumb";
    }
}
