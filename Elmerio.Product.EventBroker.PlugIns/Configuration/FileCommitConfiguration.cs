namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The configuration of the file commit plug-in; it has no settings of its own.
    /// </summary>
    public class FileCommitConfiguration
    {
    }
}
