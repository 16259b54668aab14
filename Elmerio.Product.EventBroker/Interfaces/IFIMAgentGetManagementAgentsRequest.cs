namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks a FIM agent for its management agents.
    /// </summary>
    [RequestName("FIMAgentGetManagementAgentsRequest")]
    public interface IFIMAgentGetManagementAgentsRequest
    {
    }
}
