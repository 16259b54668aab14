/*
 * Contract for anything that reports its engine state, started or stopped.
 */
namespace Elmerio.Product.EventBroker
{
    public interface IEngineState
    {
        EngineState State { get; }
    }
}
