/*
 * Two opposite notifications share the alert built by the FIM agent factory: FIMAgentExistsAlert
 * removes it when present and NoFIMAgentAlert adds it when absent.
 */
using System;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class FIMAgentExistsAlert : IAlertNotification
	{
		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new FIMAgentAlertInformationFactory();
			AlertInformation information = factory.CreateAgentInformation();
			// No comparer is passed, so matching follows the repository's default rule.
			if (alertRepository.Contains(information))
			{
				alertRepository.RemoveAlert(information);
			}
		}
	}
	public class NoFIMAgentAlert : IAlertNotification
	{
		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new FIMAgentAlertInformationFactory();
			AlertInformation information = factory.CreateAgentInformation();
			if (!alertRepository.Contains(information))
			{
				alertRepository.AddAlert(information);
			}
		}
	}
}
