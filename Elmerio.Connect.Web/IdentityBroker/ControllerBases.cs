namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The base of the controllers that create, edit and display one connector type.
    /// </summary>
    public abstract class ConnectorControllerBase : IdentityBrokerController
    {
    }

    /// <summary>
    /// The base of the controllers that create, edit and display one agent type.
    /// </summary>
    public abstract class AgentControllerBase : IdentityBrokerController
    {
    }

    /// <summary>
    /// The base of the controllers that create, edit and display one gateway type.
    /// </summary>
    public abstract class GatewayControllerBase : IdentityBrokerController
    {
    }

    /// <summary>
    /// The base of the controllers that create, edit and display one transformation type.
    /// </summary>
    public abstract class TransformationControllerBase : IdentityBrokerController
    {
    }
}
