/*
 * Shared names for SharePoint agent configuration: dictionary keys for the WCF and list agents,
 * the list agent factory name, and the XML element name that holds communicator settings.
 */
using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    public static class SharePointAgentInformationAttributes
    {
        public const string SharePointWCFAgentDictionaryName = "SharePointWCF";
        public const string SharePointListAgentDictionaryName = "SharePointList";
        public const string SharePointListAgentFactoryName = "Elmerio.SharePoint.List";
        public static readonly XName CommunicatorElementName = (XName)"communicator";
    }
}
