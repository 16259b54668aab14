namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Turns the text of an identifier search term into the term.
    /// </summary>
    public interface IIdentifierEntitySearchInformationFactory : ZenmeDor.IPlugInFactory<IIdentifierEntitySearchInformation, string>
    {
    }
}
