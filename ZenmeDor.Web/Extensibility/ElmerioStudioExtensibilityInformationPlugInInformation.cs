namespace ZenmeDor.Web
{
    /// <summary>
    /// The information handed to studio plug-in information factories.
    /// </summary>
    public class ElmerioStudioExtensibilityInformationPlugInInformation : IElmerioStudioExtensibilityInformationPlugInInformation
    {
    }
}
