namespace ZenmeDor.Web
{
    /// <summary>
    /// The information handed to studio plug-in controller factories.
    /// </summary>
    public class ElmerioStudioExtensibilityPlugInInformation : IElmerioStudioExtensibilityPlugInInformation
    {
    }
}
