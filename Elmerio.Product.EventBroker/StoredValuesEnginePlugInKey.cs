/*
 * Plug-in key type for the stored-values engine; its Name always returns the fixed string "Stored
 * Values".
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class StoredValuesEnginePlugInKey : ElmerioEnginePlugInKeyBase<StoredValuesEnginePlugInKey>
    {
        #region Overrides of ElmerioEnginePlugInKeyBase

        public override string Name
        {
            get { return "Stored Values"; }
        }

        #endregion
    }
}
