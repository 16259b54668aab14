/*
 * Holds small shared plug-in pieces: the Extended XML element name, an Agent key constant, and an
 * interface exposing an agent Guid.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class PlugInAttributeBase
    {
        public PlugInAttributeBase()
        {
        }

        protected static readonly XName ExtendedElementName = "Extended";
    }

    public class PlugInCommonFields
    {
        public const string PrimaryAgentKey = "Agent";
    }

    public interface IPlugInRequiringAgentConfiguration
    {
        System.Guid AgentId { get; set; }
    }
}
