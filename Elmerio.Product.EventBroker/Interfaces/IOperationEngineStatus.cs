namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The status of the operation engine: its state and change id.
    /// </summary>
    public interface IOperationEngineStatus : IEngineStatus, IEngineState
    {
    }
}
