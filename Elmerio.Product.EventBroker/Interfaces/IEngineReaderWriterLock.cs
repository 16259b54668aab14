using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Reader and writer locks kept per engine key.
    /// </summary>
    public interface IEngineReaderWriterLock : IKeyedReaderWriterLock<IElmerioEnginePlugInKey>
    {
    }
}
