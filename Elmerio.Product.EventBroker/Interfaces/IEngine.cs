using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// An Event Broker engine: an engine plug-in, initialized, started and stopped with the service.
    /// </summary>
    public interface IEngine : IElmerioEnginePlugIn
    {
    }
}
