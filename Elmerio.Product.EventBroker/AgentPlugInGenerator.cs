/*
 * Registers each known agent factory under its plug-in name and creates an agent by looking up the
 * factory for the description's PlugInName. Because the class is itself the dictionary, callers
 * can add or replace factories after construction.
 */
namespace Elmerio.Product.EventBroker
{
    #region Using Directives.

    using System.Collections.Generic;

    using ZenmeDor;

    using GeneratedCodeAttribute = System.CodeDom.Compiler.GeneratedCodeAttribute;

    #endregion Using Directives.

    public class AgentPlugInGenerator
        : Dictionary<string, IAgentFactory>, IPlugInFactory<IAgent, IAgentInformation>
    {
        #region Constructors
        public AgentPlugInGenerator()
        {
            // These keys must match the names used in agent descriptions. Adding a duplicate key
            // would throw ArgumentException.
            Add("Elmerio.EventBroker.Agent.AD", new ADAgentFactory());
            Add("Elmerio.EventBroker.Agent.FIM", new FIMAgentFactory());
            Add("Elmerio.EventBroker.Agent.IdentityBroker", new IdentityBrokerAgentFactory());
            Add("Elmerio.EventBroker.Agent.OpenLDAP", new OpenLDAPAgentFactory());
            Add("Elmerio.EventBroker.Agent.SQLServer", new SQLServerAgentFactory());
        }
        #endregion Constructors

        #region Public Methods

        public IAgent CreateComponent(IAgentInformation factoryInformation)
        {
            // An unknown or misspelled plug-in name throws KeyNotFoundException here, and a null
            // name throws ArgumentNullException.
            var agentFactory = this[factoryInformation.PlugInName];
            return agentFactory.CreateComponent(factoryInformation);
        }

        #endregion Public Methods
    }
}
