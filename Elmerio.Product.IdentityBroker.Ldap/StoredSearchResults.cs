/*
 * Wraps a search result enumerator so it can be held between requests. Every MoveNext, Reset and
 * Current read stamps LastAccess with the current UTC time and sets Active back to true.
 * LastAccess thus shows the latest use, and code that clears Active sees it raised again on the
 * next read. The request that started the search and a report dictionary, created empty, are kept
 * alongside, and Dispose passes straight to the inner enumerator.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Rfc2251;

    public class StoredSearchResults : IStoredSearchResults
    {
        private readonly IEnumerator<ISearchRequestItem> _InnerEnumerator;
        private readonly IRfcRequest _InitialRequest;
        private readonly IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> _Reports;
        private DateTime _LastAccess;

        public StoredSearchResults(
            IEnumerator<ISearchRequestItem> innerEnumerator,
            IRfcRequest initialRequest)
        {
            _LastAccess = DateTime.UtcNow;
            _InnerEnumerator = innerEnumerator;
            _InitialRequest = initialRequest;
            _Reports = new Dictionary<IRequestHandlerReportKey, IRequestHandlerReport> { };
            Active = true;
        }

        #region IEnumerator<ISearchRequestItem> Members

        public void Dispose()
        {
            _InnerEnumerator.Dispose();
        }

        /// <summary>
        /// The timestamp is taken before advancing, so it records the call even if the inner
        /// MoveNext throws.
        /// </summary>
        public bool MoveNext()
        {
            _LastAccess = DateTime.UtcNow;
            Active = true;
            var result = _InnerEnumerator.MoveNext();

            return result;
        }

        public void Reset()
        {
            _LastAccess = DateTime.UtcNow;
            Active = true;
            _InnerEnumerator.Reset();
        }

        public ISearchRequestItem Current
        {
            get
            {
                _LastAccess = DateTime.UtcNow;
                Active = true;
                return _InnerEnumerator.Current;
            }
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get
            {
                // The non-generic Current goes through the typed getter, so it also refreshes the
                // access time and Active.
                return Current;
            }
        }

        #endregion

        #region Public Properties

        public IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> Reports
        {
            get
            {
                return _Reports;
            }
        }

        public DateTime LastAccess
        {
            get
            {
                return _LastAccess;
            }
        }

        /// <summary>
        /// Publicly settable; this class only ever sets it to true, in the constructor and on each
        /// enumerator call.
        /// </summary>
        public bool Active { get; set; }

        #endregion Public Properties

        public IRfcRequest InitalRequest
        {
            get
            {
                return _InitialRequest;
            }
        }
    }
}
