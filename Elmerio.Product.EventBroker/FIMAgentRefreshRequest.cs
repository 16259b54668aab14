/*
 * Defines a request type whose only member is an empty constructor.
 */
namespace Elmerio.Product.EventBroker
{
    public class FIMAgentRefreshRequest : IFIMAgentRefreshRequest
    {
        public FIMAgentRefreshRequest()
        {
        }
    }
}
