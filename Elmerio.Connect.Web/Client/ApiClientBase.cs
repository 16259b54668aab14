/*
 * Does the HTTP work for every API client. The constructor fixes the base address and area.
 * SendAsync builds the URL and JSON body and posts them through one static HttpClient. The two
 * InvokeAsync methods then check the status and either discard the body or turn it into the
 * result. EnsureSuccessAsync and ReadHeaders turn any non-2xx answer into an ApiException carrying
 * the status, body text and merged headers. The serializer settings and the HttpClient are static,
 * so all instances of all areas share them.
 */
namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;

    /// <summary>
    /// Shared HTTP/JSON transport of the Identity Broker API clients. Every operation is a POST to
    /// <c>{baseUrl}/api/{area}/{operation}</c> whose JSON body names each argument; a 2xx answer
    /// carries the JSON result (or nothing for operations without one), any other answer raises an
    /// <see cref="ApiException"/>.
    /// </summary>
    public abstract class ApiClientBase
    {
        /// <summary>
        /// The JSON settings shared by requests and answers.
        /// </summary>
        private static readonly JsonSerializerSettings SerializerSettings = CreateSerializerSettings();

        /// <summary>
        /// One HttpClient serves every instance and area, so connections are pooled across clients,
        /// and its default settings, such as the timeout, apply to every call.
        /// </summary>
        private static readonly HttpClient SharedHttpClient = new HttpClient();

        private readonly string _Area;

        /// <summary>
        /// The base address is stored unchecked here; SendAsync reports a null or empty one only
        /// when a call is made.
        /// </summary>
        private readonly string _BaseUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiClientBase"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the API.</param>
        /// <param name="area">The API area (client name) of the operations.</param>
        protected ApiClientBase(string baseUrl, string area)
        {
            if (area == null)
            {
                throw new ArgumentNullException("area");
            }

            _BaseUrl = baseUrl;
            _Area = area;
        }

        /// <summary>
        /// Calls an operation that returns no value.
        /// </summary>
        protected async Task InvokeAsync(string operation, IDictionary<string, object> arguments, CancellationToken cancellationToken)
        {
            // The response is disposed right after the status check, and the body of a successful
            // answer is never read.
            using (var response = await SendAsync(operation, arguments, cancellationToken).ConfigureAwait(false))
            {
                await EnsureSuccessAsync(response).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Calls an operation and reads its result.
        /// </summary>
        protected async Task<T> InvokeAsync<T>(string operation, IDictionary<string, object> arguments, CancellationToken cancellationToken)
        {
            var response = await SendAsync(operation, arguments, cancellationToken).ConfigureAwait(false);
            // For a FileResponse result, the response stays open because the stream reads from the
            // live connection. The response is passed into the FileResponse instead of being
            // disposed here.
            if (typeof(T) == typeof(FileResponse))
            {
                try
                {
                    await EnsureSuccessAsync(response).ConfigureAwait(false);
                }
                catch
                {
                    // On a non-2xx status no FileResponse will take the response, so it is
                    // disposed before the exception goes on.
                    response.Dispose();
                    throw;
                }

                var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                object file = new FileResponse(ReadHeaders(response), stream, response);
                return (T)file;
            }

            using (response)
            {
                await EnsureSuccessAsync(response).ConfigureAwait(false);
                // Null content gives null text, which the next check treats like an empty body.
                var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (string.IsNullOrWhiteSpace(text))
                {
                    // Example: a 204 answer with no body returns null for a reference type and
                    // default(Guid) for the Guid returned by the add operations.
                    return default(T);
                }

                try
                {
                    return JsonConvert.DeserializeObject<T>(text, SerializerSettings);
                }
                catch (JsonException exception)
                {
                    // Only JSON errors are wrapped here. The exception keeps the status code, raw
                    // text and headers; transport and cancellation errors pass through unchanged.
                    throw new ApiException("Could not deserialize the response body.", (int)response.StatusCode, text, ReadHeaders(response), exception);
                }
            }
        }

        private static JsonSerializerSettings CreateSerializerSettings()
        {
            var settings = new JsonSerializerSettings();
            // Enums are written as names in requests and read from names or numbers in answers.
            settings.Converters.Add(new StringEnumConverter());
            settings.Converters.Add(new ValueCollectionKeyJsonConverter());
            // Data contracts that are also ISerializable (ZenmeDor.AdapterRemotingConfiguration) go by their properties.
            settings.ContractResolver = new DefaultContractResolver { IgnoreSerializableInterface = true };
            return settings;
        }

        private static IReadOnlyDictionary<string, IEnumerable<string>> ReadHeaders(HttpResponseMessage response)
        {
            // Each header name is yielded once by HttpHeaders, so ToDictionary gets no duplicate
            // keys.
            var headers = response.Headers.ToDictionary(header => header.Key, header => header.Value);
            if (response.Content != null)
            {
                foreach (var header in response.Content.Headers)
                {
                    // Content headers such as Content-Type are added after the response headers
                    // and overwrite any entry with the same name.
                    headers[header.Key] = header.Value;
                }
            }

            return headers;
        }

        private static async Task EnsureSuccessAsync(HttpResponseMessage response)
        {
            var status = (int)response.StatusCode;
            // Only 200 to 299 count as success; any other status that reaches here, including 3xx
            // such as 304, raises.
            if (status >= 200 && status < 300)
            {
                return;
            }

            // The body is read as text so the exception can carry what the server sent back.
            var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, text, ReadHeaders(response), null);
        }

        private Task<HttpResponseMessage> SendAsync(string operation, IDictionary<string, object> arguments, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(_BaseUrl))
            {
                // This check runs on every call rather than in the constructor, so a client can be
                // built before the address is configured.
                throw new InvalidOperationException("The API address (appSetting apiAddress) is not set.");
            }

            // Example: base "X/", area "Agent" and operation "GetAgent" give
            // "X/api/Agent/GetAgent". TrimEnd removes every trailing slash, and EscapeDataString
            // percent-encodes reserved characters in the area and operation.
            var url = new StringBuilder(_BaseUrl.TrimEnd('/'))
                .Append("/api/")
                .Append(Uri.EscapeDataString(_Area))
                .Append('/')
                .Append(Uri.EscapeDataString(operation))
                .ToString();
            var request = new HttpRequestMessage(HttpMethod.Post, url)
                          {
                              Content = new StringContent(JsonConvert.SerializeObject(arguments, SerializerSettings), Encoding.UTF8, "application/json")
                          };
            // ResponseHeadersRead makes the task complete once the headers arrive, leaving the
            // body on the connection. This lets FileResponse stream, and it is why every path
            // above either disposes the response or hands it off.
            return SharedHttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }
}
