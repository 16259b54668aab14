/*
 * Serializes the management-agents request as an AgentRequest element with no children.
 */
namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetManagementAgentsRequestAdapter : AgentRequestAdapterBase<IFIMAgentGetManagementAgentsRequest>
        {
        }
    }
