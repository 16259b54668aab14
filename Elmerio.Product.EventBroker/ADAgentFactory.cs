/*
 * Builds an AD agent from an agent description by parsing its extended XML into server,
 * credentials and authentication, then passing them to the ADAgent constructor.
 */
namespace Elmerio.Product.EventBroker
{
    #region Using Directives.

    using System.DirectoryServices;

    #endregion Using Directives.

    /// <summary>
    /// This name is the same key that AgentPlugInGenerator registers this factory under.
    /// </summary>
    [EventBrokerAgent("Elmerio.EventBroker.Agent.AD")]
    public class ADAgentFactory : IAgentFactory
    {
        #region Public Methods

        public IAgent CreateComponent(IAgentInformation factoryInformation)
        {
            var adFactory = new ADAgentConfigurationFactory();
            var configuration = adFactory.CreateComponent(factoryInformation.ExtendedXmlConfiguration);

            return new ADAgent(
                configuration.Server,
                configuration.Username,
                configuration.Password,
                configuration.Authentication);
        }

        #endregion Public Methods
    }
}
