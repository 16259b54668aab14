namespace ZenmeDor.Web
{
    /// <summary>
    /// The base of plug-in controllers that edit an agent type.
    /// </summary>
    public abstract class ExtensibleAgentController : ElmerioController
    {
    }
}
