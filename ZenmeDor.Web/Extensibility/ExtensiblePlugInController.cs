namespace ZenmeDor.Web
{
    /// <summary>
    /// The base of general plug-in controllers.
    /// </summary>
    public abstract class ExtensiblePlugInController : ElmerioController
    {
    }
}
