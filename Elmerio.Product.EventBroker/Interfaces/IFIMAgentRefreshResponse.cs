namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The answer of a FIM agent to a refresh request.
    /// </summary>
    [ResponseName(typeof(IFIMAgentRefreshRequest))]
    public interface IFIMAgentRefreshResponse
    {
    }
}
