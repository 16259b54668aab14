namespace ZenmeDor.Web
{
    /// <summary>
    /// Creates a studio plug-in controller.
    /// </summary>
    public interface IElmerioStudioExtensibilityPlugInFactory : IPlugInFactory<ElmerioController, IElmerioStudioExtensibilityPlugInInformation>
    {
    }
}
