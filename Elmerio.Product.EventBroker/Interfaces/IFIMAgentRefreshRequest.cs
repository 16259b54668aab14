namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks a FIM agent to refresh its cached management agents and run profiles.
    /// </summary>
    [RequestName("FIMAgentRefreshRequest")]
    public interface IFIMAgentRefreshRequest
    {
    }
}
