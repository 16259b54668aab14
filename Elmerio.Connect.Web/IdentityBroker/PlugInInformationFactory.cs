namespace Elmerio.Connect.Web
{
    using ZenmeDor;
    using ZenmeDor.Web;

    /// <summary>
    /// Creates the navigation information (<see cref="IPlugInControllerInformation"/>) of a studio plug-in.
    /// </summary>
    public interface IElmerioStudioExtensibilityInformationPlugInFactory : IPlugInFactory<IPlugInControllerInformation, IElmerioStudioExtensibilityInformationPlugInInformation>
    {
    }
}
