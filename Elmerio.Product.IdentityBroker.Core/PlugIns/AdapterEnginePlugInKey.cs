using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the adapter engine.</summary>
    public class AdapterEnginePlugInKey : ElmerioEnginePlugInKeyBase<AdapterEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "AdapterEngine"; }
        }
    }
}
