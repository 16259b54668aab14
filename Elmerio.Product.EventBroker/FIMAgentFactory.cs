/*
 * Builds a FIM agent from the extended XML configuration, using local-only construction when the
 * configuration marks a local instance and otherwise passing server name and credentials, which
 * must then be non-null.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	[EventBrokerAgent("Elmerio.EventBroker.Agent.FIM")]
	public class FIMAgentFactory : FIMAgentAttributeBase, IAgentFactory
	{
		public IAgent CreateComponent(IAgentInformation factoryInformation)
		{
			var xml = factoryInformation.ExtendedXmlConfiguration;
			var testFIMConfig = new FIMAgentConfigurationFactory().CreateComponent(xml);
			if (testFIMConfig.IsLocalInstance)
			{
				return new FIMAgent(testFIMConfig.ConnectionString,
					testFIMConfig.SuccessStatuses);
			}
			return new FIMAgent(testFIMConfig.ConnectionString,
				testFIMConfig.ServerName,
				testFIMConfig.UserName,
				testFIMConfig.Password,
				testFIMConfig.SuccessStatuses);
		}
	}
}
