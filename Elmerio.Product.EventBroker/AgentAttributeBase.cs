/*
 * Root of the per-agent name bases, supplying the Extended wrapper name that each adapter writes.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class AgentAttributeBase
    {
        protected static readonly XName ExtendedConfigurationXmlElementName = "Extended";
        protected static readonly XName ValueAttributeName = "value";
    }
}
