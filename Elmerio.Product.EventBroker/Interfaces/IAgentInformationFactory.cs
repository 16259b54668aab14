using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates agent information from its configuration element.
    /// </summary>
    public interface IAgentInformationFactory : IPlugInFactory<AgentInformation, XElement>
    {
    }
}
