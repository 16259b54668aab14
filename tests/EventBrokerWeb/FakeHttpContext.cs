/*
 * Gives MVC controllers a request and response without a web server. Attach builds a context whose
 * request answers every lookup, whether form, query or indexer, from one value collection, with
 * the given user. It also sets the controller's value provider over that same collection, so model
 * binding sees the same values. The response keeps its headers and gives a cache policy that
 * accepts the calls an authorization filter makes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// The request a controller action reads: form or query values posted by a user, and the response headers.
    /// </summary>
    internal sealed class FakeHttpContext : HttpContextBase
    {
        private readonly FakeRequest _Request;
        private readonly FakeResponse _Response = new FakeResponse();
        /// <summary>
        /// HttpContextBase throws NotImplementedException for Items by default, so code that stores
        /// per-request values needs a real dictionary.
        /// </summary>
        private readonly IDictionary _Items = new Hashtable();

        public FakeHttpContext(NameValueCollection values, IPrincipal user = null)
        {
            _Request = new FakeRequest(values);
            User = user;
        }

        public override IPrincipal User { get; set; }

        public override HttpRequestBase Request { get { return _Request; } }

        public override HttpResponseBase Response { get { return _Response; } }

        public override IDictionary Items { get { return _Items; } }

        /// <summary>
        /// Gives the controller a context over <paramref name="values"/>, which also feed model binding, posted by <paramref name="user"/>.
        /// </summary>
        public static void Attach(Controller controller, NameValueCollection values, IPrincipal user)
        {
            // A null collection becomes an empty one, so lookups return null instead of throwing.
            values = values ?? new NameValueCollection();
            controller.ControllerContext = new ControllerContext(new FakeHttpContext(values, user), new RouteData(), controller);
            // Invariant culture makes values such as "00:00:05" or numbers bind the same way
            // whatever the machine's culture.
            controller.ValueProvider = new NameValueCollectionValueProvider(values, System.Globalization.CultureInfo.InvariantCulture);
        }

        private sealed class FakeRequest : HttpRequestBase
        {
            private readonly NameValueCollection _Values;

            public FakeRequest(NameValueCollection values)
            {
                _Values = values;
            }

            /// <summary>
            /// The indexer, Form and QueryString all return the one collection, so a value posted
            /// as form data is also seen as a query value.
            /// </summary>
            public override string this[string key] { get { return _Values[key]; } }

            public override NameValueCollection Form { get { return _Values; } }

            public override NameValueCollection QueryString { get { return _Values; } }

            public override Uri UrlReferrer { get { return null; } }

            /// <summary>
            /// A "path" value like "/Logging" becomes "~/Logging"; with no such value the path is
            /// just "~".
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath { get { return "~" + _Values["path"]; } }

            public override string PathInfo { get { return string.Empty; } }

            /// <summary>
            /// Every request reports POST, so actions limited to POST can be selected.
            /// </summary>
            public override string HttpMethod { get { return "POST"; } }

            /// <summary>
            /// A new empty collection on every read, so request headers are never kept.
            /// </summary>
            public override NameValueCollection Headers { get { return new NameValueCollection(); } }
        }

        private sealed class FakeResponse : HttpResponseBase
        {
            private readonly NameValueCollection _Headers = new NameValueCollection();

            public override void AddHeader(string name, string value)
            {
                _Headers.Add(name, value);
            }

            public override NameValueCollection Headers { get { return _Headers; } }

            /// <summary>
            /// A new policy on every read; whatever is set on it is discarded.
            /// </summary>
            public override HttpCachePolicyBase Cache { get { return new FakeCachePolicy(); } }
        }

        /// <summary>
        /// What an authorization filter sets on the response once the user passes it.
        /// </summary>
        private sealed class FakeCachePolicy : HttpCachePolicyBase
        {
            /// <summary>
            /// Both calls are accepted and do nothing, which is all an authorization filter needs
            /// here.
            /// </summary>
            public override void SetProxyMaxAge(TimeSpan delta)
            {
            }

            public override void AddValidationCallback(HttpCacheValidateHandler handler, object data)
            {
            }
        }
    }
}
