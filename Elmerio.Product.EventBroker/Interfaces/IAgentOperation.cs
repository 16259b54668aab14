namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A named agent request or response.
    /// </summary>
    public interface IAgentOperation : INamed
    {
    }
}
