/*
 * Defines a response type whose only member is an empty constructor.
 */
namespace Elmerio.Product.EventBroker
{
  public class FIMAgentRefreshResponse : IFIMAgentRefreshResponse
  {
    public FIMAgentRefreshResponse()
    {
    }
  }
}
