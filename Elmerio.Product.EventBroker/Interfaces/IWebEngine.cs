using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine that hosts the web user interface.
    /// </summary>
    public interface IWebEngine : IEngineState, IEngineStatus, IElmerioEnginePlugIn
    {
    }
}
