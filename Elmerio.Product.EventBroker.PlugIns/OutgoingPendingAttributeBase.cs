namespace Elmerio.Product.EventBroker
{
    /// <summary>A bean class for maintaining conversion data.</summary>
    public class OutgoingPendingAttributeBase : PlugInAttributeBase
    {
        /// <summary>
        /// The factory and the adapter share these names, so the XML they read and write always
        /// matches.
        /// </summary>
        protected const string OutgoingPendingRootElementName = "OutgoingPending";

        protected readonly System.Xml.Linq.XName ManagementAgentGuidAttributeName = "managementAgentId";
    }
}
