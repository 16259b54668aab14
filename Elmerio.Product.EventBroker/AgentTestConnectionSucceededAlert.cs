/*
 * Clears the test-connection alert for one agent after a successful test, building an alert from
 * the agent id, type and name and removing any stored alert with the same agent id.
 */
using System;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class AgentTestConnectionSucceededAlert :
		IAlertNotification
	{
		readonly Guid _AgentId;
		readonly string _AgentType;
		readonly string _AgentName;
		readonly AgentTestConnectionAgentComparer _AgentTestConnectionAgentComparer;

		public AgentTestConnectionSucceededAlert(Guid agentId, string agentType, string agentName)
		{
			if (agentType == null)
			{
				throw new ArgumentNullException("agentType");
			}
			if (agentName == null)
			{
				throw new ArgumentNullException("agentName");
			}

			_AgentId = agentId;
			_AgentType = agentType;
			_AgentName = agentName;

			_AgentTestConnectionAgentComparer = new AgentTestConnectionAgentComparer();
		}

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new AgentTestConnectionAlertInformationFactory(_AgentId, _AgentType, _AgentName);
			AlertInformation information = factory.CreateAgentInformation();

			// Type and name play no part in matching, so a stored failure alert with any message
			// is removed.
			if (alertRepository.Contains(information, _AgentTestConnectionAgentComparer))
			{
				alertRepository.RemoveAlert(information, _AgentTestConnectionAgentComparer);
			}
		}
	}
}
