/*
 * Closes the generic groups view base over adapter remoting configurations and adapter-group view
 * models.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterGroupsViewInformation : MemberGroupsViewInformationBase<AdapterRemotingConfigurationInformation, AdapterGroupConfigurationViewInformation>
    {
    }
}
