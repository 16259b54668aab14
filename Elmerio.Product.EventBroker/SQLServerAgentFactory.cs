/*
 * Creates a SQLServerAgent from the connection string that SQLServerAgentConfigurationFactory
 * parses out of the agent's extended XML configuration.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	[EventBrokerAgent("Elmerio.EventBroker.Agent.SQLServer")]
	public class SQLServerAgentFactory : SQLServerAgentAttributeBase, IAgentFactory
	{
		#region IAgentFactory Members

		public IAgent CreateComponent(IAgentInformation factoryInformation)
		{
			SQLServerAgentConfiguration sqlServerAgentConfiguration = new SQLServerAgentConfigurationFactory().CreateComponent(factoryInformation.ExtendedXmlConfiguration);

			// A null connection string here makes the SQLServerAgent constructor throw
			// ArgumentNullException.
			return new SQLServerAgent(sqlServerAgentConfiguration.ConnectionString);
		}

		#endregion
	}
}
