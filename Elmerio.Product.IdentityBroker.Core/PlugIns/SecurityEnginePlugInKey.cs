using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the security engine.</summary>
    public class SecurityEnginePlugInKey : ElmerioEnginePlugInKeyBase<SecurityEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "SecurityEngine"; }
        }
    }
}
