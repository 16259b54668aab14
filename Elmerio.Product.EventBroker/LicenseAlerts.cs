/*
 * Moves the licence alerts between states by alert name: an expired alert displaces the trial
 * alert, a trial notification yields to a stored expired alert unless days remain, and a valid
 * licence removes both.
 */
using System;
using Elmerio.Product.EventBroker;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class LicenseExpiredAlert :
		IAlertNotification
	{
		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new LicenseExpiredAlertInformationFactory();
			AlertInformation information = factory.CreateAgentInformation();

			// Removal is by name, so any stored trial alert goes regardless of its contents.
			if (alertRepository.Contains("LicenseTrialAlert"))
			{
				alertRepository.RemoveAlert("LicenseTrialAlert");
			}
			if (!alertRepository.Contains(information))
			{
				alertRepository.AddAlert(information);
			}
		}
	}

	public class LicenseTrialAlert :
		IAlertNotification
	{
		readonly EventBrokerLicenseSummary _LicenseSummary;
		public LicenseTrialAlert(EventBrokerLicenseSummary licenseSummary)
		{
			if (licenseSummary == null)
			{
				throw new ArgumentNullException("licenseSummary");
			}

			_LicenseSummary = licenseSummary;
		}

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new LicenseTrialAlertInformationFactory(_LicenseSummary);
			AlertInformation information = factory.CreateAgentInformation();

			// With 5 days remaining, a stored expired alert is removed and the trial alert is then
			// added; with 0 days it stays and the method returns below.
			if (_LicenseSummary.DaysRemaining > 0 &&
				alertRepository.Contains("LicenseExpiredAlert"))
			{
				alertRepository.RemoveAlert("LicenseExpiredAlert");
			}
			if (alertRepository.Contains("LicenseExpiredAlert"))
			{
				return;
			}
			if (alertRepository.Contains("LicenseTrialAlert"))
			{
				// A stored trial alert is replaced only when it differs from the new one, so
				// repeated identical notifications change nothing.
				if (!alertRepository.Contains(information))
				{
					alertRepository.RemoveAlert("LicenseTrialAlert");
					alertRepository.AddAlert(information);
				}
			}
			else
			{
				alertRepository.AddAlert(information);
			}
		}
	}

	public class LicenseValidAlert :
		IAlertNotification
	{
		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			alertRepository.RemoveAlert("LicenseTrialAlert");
			alertRepository.RemoveAlert("LicenseExpiredAlert");
		}
	}
}
