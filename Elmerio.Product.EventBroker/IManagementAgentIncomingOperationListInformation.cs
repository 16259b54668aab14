/*
 * Redeclares CheckOperation with the type IOperationConfigurationInformation, on top of the
 * operation list view.
 */
namespace Elmerio.Product.EventBroker
{
	public interface IManagementAgentIncomingOperationListInformation : IOperationListInformation
	{
		IOperationConfigurationInformation CheckOperation { get; }
	}
}
