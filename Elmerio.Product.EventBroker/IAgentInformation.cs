/*
 * Adds the agent's extended XML configuration element to its identity details.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public interface IAgentInformation : IAgentInformationDetails
    {
        XElement ExtendedXmlConfiguration { get; }
    }
}
