/*
 * Adds no members; all request handling comes from AgentRequestAdapterBase.
 */
namespace Elmerio.Product.EventBroker
{
    public class FIMAgentRefreshRequestAdapter : AgentRequestAdapterBase<IFIMAgentRefreshRequest>
    {
    }
}
