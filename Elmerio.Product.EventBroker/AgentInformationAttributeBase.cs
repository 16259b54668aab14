/*
 * Names of the Agent element and its id, name and type attributes, shared by the agent information
 * factory and adapter.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public abstract class AgentInformationAttributeBase
    {
        protected static readonly XName AgentElementName = "Agent";
        protected static readonly XName IdAttributeName = "id";
        protected static readonly XName DisplayNameAttributeName = "name";
        protected static readonly XName PlugInNameAttributeName = "type";

        /// <summary>
        /// Same Extended name as in AgentAttributeBase, but held as an instance field.
        /// </summary>
        protected readonly XName ExtendedXmlConfigurationElementName = "Extended";
    }
}
