/*
 * Builds an Identity Broker agent from the extended XML configuration, copying its endpoint
 * address and the two endpoint configuration names; one configuration factory is created with this
 * factory and reused for every agent it makes.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	[EventBrokerAgent("Elmerio.EventBroker.Agent.IdentityBroker")]
	public class IdentityBrokerAgentFactory : IdentityBrokerAgentAttributeBase, IAgentFactory
	{
		private readonly IdentityBrokerAgentConfigurationFactory _IdentityBrokerAgentConfigurationFactory;

		public IdentityBrokerAgentFactory()
		{
			_IdentityBrokerAgentConfigurationFactory = new IdentityBrokerAgentConfigurationFactory();
		}

		public IAgent CreateComponent(IAgentInformation factoryInformation)
		{
			var xml = factoryInformation.ExtendedXmlConfiguration;
			var agentData = _IdentityBrokerAgentConfigurationFactory.CreateComponent(xml);

			var agent = new IdentityBrokerAgent
						{
							EndPointAddress = agentData.EndPointAddress,
							ManagementStudioConfigurationName = agentData.ManagementStudioEndPointConfigurationName,
							ChangesConfigurationName = agentData.ChangesEndPointConfigurationName
						};

			return agent;
		}

	}
}
