using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Provides view information for the connector groups request.
    /// </summary>
    public class ConnectorGroupsViewInformation
            : MemberGroupsViewInformationBase<BasicConnectorInformation, ConnectorGroupConfigurationViewInformation>
    {

    }
}
