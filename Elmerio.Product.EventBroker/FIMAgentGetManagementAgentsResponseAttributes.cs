/*
 * XML names shared by the management-agents response adapter and factory: a ManagementAgentNames
 * list of ManagementAgent elements, each carrying a managementAgentName attribute and a
 * managementAgentId attribute.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public static class FIMAgentGetManagementAgentsResponseAttributes
        {
        public static readonly System.Xml.Linq.XName ManagementAgentNames = (System.Xml.Linq.XName)"ManagementAgentNames";
        public static readonly System.Xml.Linq.XName ManagementAgentElementName = (System.Xml.Linq.XName)"ManagementAgent";
        public static readonly System.Xml.Linq.XName ManagementAgentNameAttributeName = (System.Xml.Linq.XName)"managementAgentName";
        public static readonly System.Xml.Linq.XName ManagementAgentIdAttributeName = (System.Xml.Linq.XName)"managementAgentId";
        }
    }
