namespace ZenmeDor.Web
{
    /// <summary>
    /// Information handed to a studio plug-in controller factory.
    /// </summary>
    public interface IElmerioStudioExtensibilityPlugInInformation
    {
    }
}
