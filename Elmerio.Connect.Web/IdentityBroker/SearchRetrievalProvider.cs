namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// The return routes of entity searches embedded in other pages, by the name of that page's view.
    /// </summary>
    public class SearchRetrievalProvider : SingletonBase<SearchRetrievalProvider, SearchRetrievalProvider>
    {
        private SearchRetrievalProvider()
        {
            SearchRetrieval = new Dictionary<string, SearchRetrieval>();
        }

        /// <summary>Gets the return routes by view name.</summary>
        public IDictionary<string, SearchRetrieval> SearchRetrieval { get; private set; }
    }
}
