/*
 * Clears the test-connection alert for one agent, building a lookup alert from the agent id alone
 * and removing any stored alert that the agent-id comparer matches.
 */
using System;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class AgentEmptyRemoveTestConnectionAlert :
		IAlertNotification
	{
		readonly Guid _AgentId;
		readonly AgentTestConnectionAgentComparer _AgentTestConnectionAgentComparer;
		public AgentEmptyRemoveTestConnectionAlert(Guid agentId)
		{
			_AgentId = agentId;
			_AgentTestConnectionAgentComparer = new AgentTestConnectionAgentComparer();
		}
		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new AgentTestConnectionAlertInformationFactory(_AgentId);
			AlertInformation information = factory.CreateAgentInformation();
			// Matching looks only at alert name and agent id, so the id-only lookup still finds an
			// alert built with full details.
			if (alertRepository.Contains(information, _AgentTestConnectionAgentComparer))
			{
				alertRepository.RemoveAlert(information, _AgentTestConnectionAgentComparer);
			}
		}
	}
}
