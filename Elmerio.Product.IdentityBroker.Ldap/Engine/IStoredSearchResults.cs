using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A paged search kept between pages.</summary>
    public interface IStoredSearchResults : IEnumerator<ISearchRequestItem>
    {
        /// <summary>Whether a page was read recently.</summary>
        bool Active { get; set; }
        /// <summary>The request that started the search.</summary>
        IRfcRequest InitalRequest { get; }
        /// <summary>When a page was last read.</summary>
        DateTime LastAccess { get; }
        /// <summary>The reports of the search.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> Reports { get; }
    }
}
