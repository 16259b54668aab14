namespace ZenmeDor.Web
{
    /// <summary>
    /// The base of plug-in controllers that edit a connector type.
    /// </summary>
    public abstract class ExtensibleConnectorController : ElmerioController
    {
    }
}
