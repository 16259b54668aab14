/*
 * Raises a test-connection failure alert for one agent. The constructor checks and stores the
 * agent details and message, and EvaluateAlert builds the alert and adds it unless one with the
 * same agent id is already stored.
 */
using System;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class AgentTestConnectionFailedAlert :
		IAlertNotification
	{
		readonly Guid _AgentId;
		readonly string _AgentType;
		readonly string _AgentName;
		readonly string _Message;
		readonly AgentTestConnectionAgentComparer _AgentTestConnectionAgentComparer;

		public AgentTestConnectionFailedAlert(Guid agentId, string agentType, string agentName, string message)
		{
			// The id is a value type and needs no check, but each of the three strings must be
			// non-null.
			if (agentType == null)
			{
				throw new ArgumentNullException("agentType");
			}
			if (agentName == null)
			{
				throw new ArgumentNullException("agentName");
			}
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			_AgentId = agentId;
			_AgentType = agentType;
			_AgentName = agentName;
			_Message = message;

			_AgentTestConnectionAgentComparer = new AgentTestConnectionAgentComparer();
		}

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new AgentTestConnectionAlertInformationFactory(_AgentId, _AgentType, _AgentName, _Message);
			AlertInformation information = factory.CreateAgentInformation();

			// A second failure for the same agent keeps the first alert and its message in place.
			if (!alertRepository.Contains(information, _AgentTestConnectionAgentComparer))
			{
				alertRepository.AddAlert(information);
			}
		}
	}
}
