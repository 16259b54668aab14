// Stand-in for Google.Apis.Requests.ClientServiceRequest<T> of the unserved service libraries:
// a request that runs against the in-memory domain (GoogleDomainStore) when executed.
namespace Google.Stubs
{
    using System;
    using System.Linq;
    using System.Net;
    using Google.Apis.Auth.OAuth2;
    using Google.Apis.Services;

    /// <summary>
    /// A request built by a stand-in resource; Execute runs it against the in-memory domain.
    /// </summary>
    public abstract class StubRequest<TResponse>
    {
        private readonly IClientService _Service;
        private readonly string[] _Scopes;

        /// <summary>
        /// A request of the service, which the server accepts with a token granted any of the scopes.
        /// </summary>
        protected StubRequest(IClientService service, string[] scopes)
        {
            _Service = service ?? throw new ArgumentNullException(nameof(service));
            _Scopes = scopes ?? throw new ArgumentNullException(nameof(scopes));
        }

        /// <summary>
        /// Selector of the fields to return; the stand-in returns whole objects.
        /// </summary>
        public string Fields { get; set; }

        /// <summary>
        /// Runs the request and returns the response.
        /// </summary>
        public TResponse Execute()
        {
            Authorize();
            lock (GoogleDomainStore.Sync)
            {
                return Run();
            }
        }

        /// <summary>
        /// The work of the request, run under the domain lock.
        /// </summary>
        protected abstract TResponse Run();

        /// <summary>
        /// Gets the bearer token from the service's credential, as the client library does for each
        /// request, and refuses the request, as the server does, unless the token server issued it
        /// for one of the request's scopes.
        /// </summary>
        private void Authorize()
        {
            string accessToken = (_Service.HttpClientInitializer as ITokenAccess)?.GetAccessTokenForRequestAsync().GetAwaiter().GetResult();
            if (!_Scopes.Any(scope => GoogleTokenServer.IsGranted(accessToken, scope)))
            {
                throw new GoogleApiException(_Service.Name, "Google.Apis.Requests.RequestError\nRequest had invalid authentication credentials or insufficient scopes. [401]") { HttpStatusCode = HttpStatusCode.Unauthorized };
            }
        }
    }
}
