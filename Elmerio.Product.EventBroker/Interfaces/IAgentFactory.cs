using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the agents of one agent type.
    /// </summary>
    public interface IAgentFactory : IPlugInFactory<IAgent, IAgentInformation>
    {
    }
}
