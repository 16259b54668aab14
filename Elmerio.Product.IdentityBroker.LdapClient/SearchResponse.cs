using System.Collections;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents the complete response to a SearchRequest.
    /// </summary>
    public class SearchResponse : ILdapResult, IEnumerable<SearchResultEntry>
    {
        /// <summary>
        /// Sole constructor.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="entries"></param>
        public SearchResponse(ILdapResult result, IEnumerable<SearchResultEntry> entries)
        {
            // Entries are stored as given, not copied; every enumeration walks the same underlying
            // sequence.
            _Result = result;
            _Entries = entries;
            // Controls default to empty; SearchRequest replaces them with the controls on the done
            // message.
            Controls = new IControl[0];
        }

        /// <summary>
        /// Outcome of the request.
        /// </summary>
        public ResultCode ResultCode { get { return _Result.ResultCode; } }

        /// <summary>
        /// Identifies an existing DN closest to the DN underlying any error.
        /// </summary>
        public string MatchedDN { get { return _Result.MatchedDN; } }

        /// <summary>
        /// Description of the error as reported by the server.
        /// </summary>
        public string ErrorMessage { get { return _Result.ErrorMessage; } }

        /// <summary>
        /// Encapsulated results extracted from the individual SearchResponseEntry
        /// objects.
        /// </summary>
        public IEnumerable<SearchResultEntry> Entries { get { return _Entries; } }

        #region Enumerable members
        /// <summary>
        /// Enumerator implementation.  Enumerates the underlying results sequence.
        /// Implemented to make it easier to work with the user and attribute information.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<SearchResultEntry> GetEnumerator() => _Entries.GetEnumerator();

        /// <summary>
        /// Enumerator implementation.  Enumerates the underlying results sequence.
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator() => _Entries.GetEnumerator();
        #endregion

        private readonly ILdapResult _Result;
        private readonly IEnumerable<SearchResultEntry> _Entries;

        public IList<IControl> Controls { get; set; }
    }
}
