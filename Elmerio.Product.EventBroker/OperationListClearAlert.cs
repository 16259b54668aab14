/*
 * Clears the completion alert of one operation list, building a lookup alert from the list id and
 * removing any stored alert that the operation-list comparer matches to it.
 */
using System;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class OperationListClearAlert :
		IAlertNotification
	{
		readonly Guid _OperationListId;
		readonly OperationListAlertComparer _OperationListAlertComparer;

		public OperationListClearAlert(Guid operationListId)
		{
			_OperationListId = operationListId;
			_OperationListAlertComparer = new OperationListAlertComparer();
		}

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new OperationListChangeAlertInformationFactory(_OperationListId);
			AlertInformation information = factory.CreateAgentInformation();
			// Only the alert name and list id decide the match.
			if (alertRepository.Contains(information, _OperationListAlertComparer))
			{
				alertRepository.RemoveAlert(information, _OperationListAlertComparer);
			}
		}
	}
}
