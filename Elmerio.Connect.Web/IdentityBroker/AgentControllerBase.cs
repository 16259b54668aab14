namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The base of the controllers that create, edit and display one agent type.
    /// </summary>
    public abstract partial class AgentControllerBase : IdentityBrokerController
    {
    }
}
