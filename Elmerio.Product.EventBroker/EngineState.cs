/*
 * Names the two states an engine reports: started or stopped.
 */
namespace Elmerio.Product.EventBroker
{
    public enum EngineState
    {
        Started = 0,
        Stopped = 1
    }
}
