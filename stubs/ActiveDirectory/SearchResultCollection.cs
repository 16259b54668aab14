// Stand-in for System.DirectoryServices.SearchResultCollection (Active Directory stand-in, see
// StandInDirectory.cs): the objects DirectorySearcher.FindAll found.
namespace System.DirectoryServices
{
    /// <summary>
    /// The results of <see cref="DirectorySearcher.FindAll"/>.
    /// </summary>
    public class SearchResultCollection : IDisposable
    {
        internal SearchResultCollection(int count)
        {
            Count = count;
        }

        /// <summary>
        /// Gets the number of objects found.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Releases the results.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
