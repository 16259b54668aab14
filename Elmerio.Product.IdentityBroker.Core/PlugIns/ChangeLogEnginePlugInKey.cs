using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the change log engine.</summary>
    public class ChangeLogEnginePlugInKey : ElmerioEnginePlugInKeyBase<ChangeLogEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ChangeLogEngine"; }
        }
    }
}
