namespace ZenmeDor.Web
{
    /// <summary>
    /// Information handed to a studio plug-in information factory.
    /// </summary>
    public interface IElmerioStudioExtensibilityInformationPlugInInformation
    {
    }
}
