namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Turns the text of an identifier search term into the term.
    /// </summary>
    public interface IIdentifierEntitySearchInformationFactory : ZenmeDor.IPlugInFactory<IIdentifierEntitySearchInformation, string>
    {
    }
}
