namespace ZenmeDor.Web
{
    /// <summary>
    /// The base of plug-in controllers listed on the plug-in page.
    /// </summary>
    public abstract class PlugInControllerBase : ElmerioController
    {
    }
}
