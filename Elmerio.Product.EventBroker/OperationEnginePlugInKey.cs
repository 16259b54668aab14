using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Operation engine key.
    /// </summary>
    public class OperationEnginePlugInKey : ElmerioEnginePlugInKeyBase<OperationEnginePlugInKey>
    {
        /// <summary>
        /// Plug in name.
        /// </summary>
        public override string Name
        {
            // This fixed name labels the operation engine's key. Renaming it changes how the
            // engine is identified.
            get { return "Operations"; }
        }
    }
}
