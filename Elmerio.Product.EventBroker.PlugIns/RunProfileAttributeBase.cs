namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// Holds the element and attribute names used in the run profile plug-in configuration XML
    /// </summary>
    public abstract class RunProfileAttributeBase : PlugInAttributeBase
    {
        /// <summary>
        /// Contains the name of the root element of the run profile configuration
        /// </summary>
        protected readonly XName RootElementName = "RunProfile";

        /// <summary>
        /// Contains the name of the attribute used to specify the management agent id
        /// </summary>
        protected readonly XName ManagementAgentIdAttributeName = "managementAgentId";

        /// <summary>
        /// Contains the name of the attribute used to specify the run profile id
        /// </summary>
        protected readonly XName RunProfileIdAttributeName = "runProfileId";
    }
}
