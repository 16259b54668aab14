namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// The row selection of entity searches embedded in other pages, by the name of that page's view.
    /// </summary>
    public class DatatableSelectTypeRetrievalProvider : SingletonBase<DatatableSelectTypeRetrievalProvider, DatatableSelectTypeRetrievalProvider>
    {
        private DatatableSelectTypeRetrievalProvider()
        {
            DatatableSelectTypeRetrieval = new Dictionary<string, DatatableSelectTypeRetrieval>();
        }

        /// <summary>Gets the row selection by view name.</summary>
        public IDictionary<string, DatatableSelectTypeRetrieval> DatatableSelectTypeRetrieval { get; private set; }
    }
}
