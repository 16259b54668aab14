/*
 * Keyed reader/writer lock fixed to engine plug-in keys. Configuration engines use it to serialize
 * reads and writes per engine.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Collections.Generic;
    using ZenmeDor;

    public class EngineReaderWriterLock :
        KeyedReaderWriterLock<IElmerioEnginePlugInKey>,
        IEngineReaderWriterLock
    {
        public EngineReaderWriterLock()
        {
        }

        public EngineReaderWriterLock(IEnumerable<IElmerioEnginePlugInKey> initialKnownKeys) 
            : base(initialKnownKeys)
        {
        }
    }
}
