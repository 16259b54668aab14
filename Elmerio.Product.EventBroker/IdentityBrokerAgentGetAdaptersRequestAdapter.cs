/*
 * Adds no members; all request handling comes from AgentRequestAdapterBase.
 */
namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentGetAdaptersRequestAdapter : AgentRequestAdapterBase<IIdentityBrokerAgentGetAdaptersRequest>
    {
    }
}
