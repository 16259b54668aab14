/*
 * Raises a completion alert for a failed operation list, built from the list id and name, and adds
 * it only when no stored alert has the same list id.
 */
using System;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class OperationListFailedAlert :
		IAlertNotification
	{
		readonly Guid _OperationListId;
		readonly string _OperationListName;
		readonly OperationListAlertComparer _OperationListAlertComparer;

		public OperationListFailedAlert(Guid operationListId, string operationListName)
		{
			_OperationListId = operationListId;
			_OperationListName = operationListName;

			_OperationListAlertComparer = new OperationListAlertComparer();
		}

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory factory = new OperationListChangeAlertInformationFactory(_OperationListId, _OperationListName);
			AlertInformation information = factory.CreateAgentInformation();

			// A later failure of the same list leaves the first alert unchanged.
			if (!alertRepository.Contains(information, _OperationListAlertComparer))
			{
				alertRepository.AddAlert(information);
			}
		}
	}
}
