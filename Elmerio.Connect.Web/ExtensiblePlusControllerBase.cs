namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Encapsulates an extensible plus controller
    /// </summary>
    public abstract class ExtensiblePlusControllerBase : PlusControllerBase
    {
    }
}
