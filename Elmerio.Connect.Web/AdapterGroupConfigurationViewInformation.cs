/*
 * Adapter-group form model that adds nothing to the inherited group configuration members.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterGroupConfigurationViewInformation : CoreGroupConfigurationViewInformation
    {
    }
}
