// Stand-in for the Identity Broker service's HTTP API, which is not part of this repository.
// It answers the operations the Connect web clients (Elmerio.Connect.Web.Client) call, as
// POST /api/{Area}/{Operation} with a JSON object of named arguments, and keeps in memory what
// it is given. Operations it does not know are answered 404.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Starts the stand-in server on a loopback prefix (default http://127.0.0.1:59991/).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Default listening prefix.
        /// </summary>
        public const string DefaultPrefix = "http://127.0.0.1:59991/";

        /// <summary>
        /// Runs until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            using (var server = new ApiServer(prefix, new ApiStore()))
            {
                server.Start();
                Console.WriteLine("Identity Broker API stand-in listening on " + prefix);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    /// <summary>
    /// The HTTP side: an <see cref="HttpListener"/> that hands each POST to the <see cref="ApiStore"/>.
    /// </summary>
    public sealed class ApiServer : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();

        private readonly ApiStore _Store;

        private Thread _Thread;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiServer"/> class.
        /// </summary>
        public ApiServer(string prefix, ApiStore store)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }

            _Store = store;
            _Listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
        }

        /// <summary>
        /// Starts listening on a background thread.
        /// </summary>
        public void Start()
        {
            _Listener.Start();
            _Thread = new Thread(Listen) { IsBackground = true, Name = "IdentityBrokerApi" };
            _Thread.Start();
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            try
            {
                _Listener.Stop();
                _Listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Listen()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var segments = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                if (segments.Length != 3 || !string.Equals(segments[0], "api", StringComparison.OrdinalIgnoreCase) || context.Request.HttpMethod != "POST")
                {
                    Write(response, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                var arguments = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                var result = _Store.Invoke(Uri.UnescapeDataString(segments[1]), Uri.UnescapeDataString(segments[2]), arguments);
                if (result.Binary != null)
                {
                    Write(response, 200, result.ContentType, result.Binary);
                }
                else if (result.Value == null)
                {
                    Write(response, 204, null, null);
                }
                else
                {
                    Write(response, 200, "application/json", Encoding.UTF8.GetBytes(result.Value.ToString(Formatting.None)));
                }
            }
            catch (ApiStoreException exception)
            {
                Write(response, exception.StatusCode, "text/plain", Encoding.UTF8.GetBytes(exception.Message));
            }
            catch (Exception exception)
            {
                Write(response, 500, "text/plain", Encoding.UTF8.GetBytes(exception.ToString()));
            }
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] content)
        {
            try
            {
                response.StatusCode = status;
                if (contentType != null)
                {
                    response.ContentType = contentType;
                }

                if (content != null)
                {
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }

                response.OutputStream.Close();
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
                // The listener has already answered and closed this response itself, e.g. 411 to a POST without a length.
            }
        }
    }
}
