namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// The element and attribute names of the Identity Broker changes plug-in configuration.
    /// </summary>
    public class IdentityBrokerChangesAttributeBase : PlugInAttributeBase
    {
        /// <summary>
        /// The root element of the configuration inside the Extended element.
        /// </summary>
        protected static readonly XName IdentityBrokerChangesRootElementName = "IdentityBrokerChanges";

        /// <summary>
        /// The attribute holding the id of the adapter whose changes are checked.
        /// </summary>
        protected static readonly XName AdapterIdAttributeName = "adapterId";
    }
}
