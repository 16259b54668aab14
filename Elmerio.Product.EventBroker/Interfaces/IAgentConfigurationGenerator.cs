using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the agents configured in the agent engine configuration element.
    /// </summary>
    public interface IAgentConfigurationGenerator : IPlugInFactory<ICollection<AgentInformation>, XElement>
    {
    }
}
