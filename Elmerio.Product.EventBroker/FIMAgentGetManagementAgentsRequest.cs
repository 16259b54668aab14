/*
 * Request with no data; its type alone identifies the management-agents operation.
 */
namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetManagementAgentsRequest : IFIMAgentGetManagementAgentsRequest
    {
        }
    }
