using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of the LDAP engine plug-in.</summary>
    public class LDAPEnginePlugInKey : ElmerioEnginePlugInKeyBase<LDAPEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "LDAPEngine"; }
        }
    }
}
