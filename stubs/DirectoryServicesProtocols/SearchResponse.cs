// Stand-in for System.DirectoryServices.Protocols.SearchResponse: the entries a search found.
namespace System.DirectoryServices.Protocols
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The answer to a <see cref="SearchRequest"/>.
    /// </summary>
    public class SearchResponse : DirectoryResponse
    {
        internal SearchResponse(IList<SearchResultEntry> entries)
        {
            Entries = new ReadOnlyCollection<SearchResultEntry>(entries);
        }

        /// <summary>
        /// Gets the entries in the order the server sent them.
        /// </summary>
        public ReadOnlyCollection<SearchResultEntry> Entries { get; private set; }
    }
}
