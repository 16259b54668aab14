// Stand-in for System.DirectoryServices.SearchResult (Active Directory stand-in, see StandInDirectory.cs): one
// object a DirectorySearcher found; its callers only ask whether there is one.
namespace System.DirectoryServices
{
    /// <summary>
    /// An object found by a <see cref="DirectorySearcher"/>.
    /// </summary>
    public class SearchResult
    {
        internal SearchResult()
        {
        }
    }
}
