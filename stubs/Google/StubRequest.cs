// Stand-in for Google.Apis.Requests.ClientServiceRequest<T> of the unserved service libraries:
// a request that runs against the in-memory domain (GoogleDomainStore) when executed.
namespace Google.Stubs
{
    using System;

    /// <summary>
    /// A request built by a stand-in resource; Execute runs it against the in-memory domain.
    /// </summary>
    public abstract class StubRequest<TResponse>
    {
        /// <summary>
        /// Selector of the fields to return; the stand-in returns whole objects.
        /// </summary>
        public string Fields { get; set; }

        /// <summary>
        /// Runs the request and returns the response.
        /// </summary>
        public TResponse Execute()
        {
            lock (GoogleDomainStore.Sync)
            {
                return Run();
            }
        }

        /// <summary>
        /// The work of the request, run under the domain lock.
        /// </summary>
        protected abstract TResponse Run();
    }
}
