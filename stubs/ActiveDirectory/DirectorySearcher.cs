// Stand-in for System.DirectoryServices.DirectorySearcher (Active Directory stand-in, see StandInDirectory.cs): a
// subtree search under a bound object with its filter evaluated on the stored objects, tombstones included when
// asked for, and DirSync (DirectorySynchronization) yielding the objects changed since its cookie, tombstones too.
namespace System.DirectoryServices
{
    using System.Collections.Generic;

    /// <summary>
    /// Searches the subtree of a <see cref="DirectoryEntry"/>.
    /// </summary>
    public class DirectorySearcher : IDisposable
    {
        private readonly DirectoryEntry _SearchRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectorySearcher"/> class that finds every object under the root.
        /// </summary>
        /// <param name="searchRoot">The object to search under.</param>
        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            _SearchRoot = searchRoot;
            Filter = "(objectClass=*)";
        }

        /// <summary>
        /// Gets or sets the LDAP filter.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets whether the search runs asynchronously; the stand-in's results are whole at once either way.
        /// </summary>
        public bool Asynchronous { get; set; }

        /// <summary>
        /// Gets or sets whether deleted objects (tombstones) are found too.
        /// </summary>
        public bool Tombstone { get; set; }

        /// <summary>
        /// Gets or sets the DirSync state; a search with it finds the objects changed since its cookie and renews it.
        /// </summary>
        public DirectorySynchronization DirectorySynchronization { get; set; }

        /// <summary>
        /// Returns the first object found, or null.
        /// </summary>
        public SearchResult FindOne()
        {
            return Search().Count == 0 ? null : new SearchResult();
        }

        /// <summary>
        /// Returns every object found.
        /// </summary>
        public SearchResultCollection FindAll()
        {
            return new SearchResultCollection(Search().Count);
        }

        /// <summary>
        /// Releases the searcher.
        /// </summary>
        public void Dispose()
        {
        }

        private List<StandInEntry> Search()
        {
            var directory = _SearchRoot.Bind();
            var synchronization = DirectorySynchronization;
            var found = directory.Search(_SearchRoot.Dn, Filter, Tombstone || synchronization != null, synchronization == null ? 0 : synchronization.ChangedAfter);
            if (synchronization != null)
            {
                synchronization.ChangedAfter = directory.HighestCommittedUsn;
            }
            return found;
        }
    }
}
