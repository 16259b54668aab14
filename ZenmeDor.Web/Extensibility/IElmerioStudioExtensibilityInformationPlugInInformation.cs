namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// Information handed to a studio plug-in information factory.
    /// </summary>
    public interface IElmerioStudioExtensibilityInformationPlugInInformation
    {
    }
}
