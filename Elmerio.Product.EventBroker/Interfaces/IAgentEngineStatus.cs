namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The status of the agent engine: its change id.
    /// </summary>
    public interface IAgentEngineStatus : IEngineStatus
    {
    }
}
