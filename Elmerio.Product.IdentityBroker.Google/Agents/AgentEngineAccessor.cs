using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the agent engine.</summary>
    public class AgentEnginePlugInKey : ElmerioEnginePlugInKeyBase<AgentEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "AgentEngine"; }
        }
    }

    /// <summary>The agent engine as registered in the plug-ins.</summary>
    public class AgentEngineAccessor : EngineAccessorBase<IAgentEngine, AgentEnginePlugInKey>, IAgentEngine
    {
        /// <summary>Creates the accessor.</summary>
        public AgentEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public void AddAgentFactory(IAgentFactory factory)
        {
            Engine.AddAgentFactory(factory);
        }
    }
}
