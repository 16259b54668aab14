// Stand-in for Google's OAuth 2.0 token server (https://oauth2.googleapis.com/token) and for the
// Admin SDK REST endpoint (https://www.googleapis.com/admin/directory/v1/users/{id}, called directly
// by the agent for one update), which cannot be reached here. It listens on 127.0.0.1 as the HTTPS
// proxy that clients are pointed at (the https_proxy setting), answers CONNECT to those hosts with
// its own TLS, checks the signed JWT assertion of a registered service account, issues bearer
// tokens that the stand-in services accept for the scopes granted, and applies user updates to the
// in-memory directory.
namespace Google.Stubs
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The token server of the in-memory Google domain.
    /// </summary>
    public sealed class GoogleTokenServer : IDisposable
    {
        /// <summary>The host name of Google's token endpoint.</summary>
        public const string TokenHost = "oauth2.googleapis.com";

        /// <summary>The host name of Google's REST APIs.</summary>
        public const string ApiHost = "www.googleapis.com";

        private const string UsersPath = "/admin/directory/v1/users/";

        private static readonly ConcurrentDictionary<string, IssuedToken> IssuedTokens = new ConcurrentDictionary<string, IssuedToken>(StringComparer.Ordinal);

        private readonly ConcurrentDictionary<string, X509Certificate2> _ServiceAccounts = new ConcurrentDictionary<string, X509Certificate2>(StringComparer.Ordinal);
        private readonly X509Certificate2 _ServerCertificate;
        private readonly TcpListener _Listener;
        private readonly Thread _AcceptThread;
        private volatile bool _Stopped;

        /// <summary>
        /// Starts the token server on a free port of 127.0.0.1, with the certificate it shows
        /// clients for TLS.
        /// </summary>
        public GoogleTokenServer(X509Certificate2 serverCertificate)
        {
            _ServerCertificate = serverCertificate ?? throw new ArgumentNullException(nameof(serverCertificate));
            _Listener = new TcpListener(IPAddress.Loopback, 0);
            _Listener.Start();
            _AcceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GoogleTokenServer" };
            _AcceptThread.Start();
        }

        /// <summary>The proxy address clients use: http://127.0.0.1:port.</summary>
        public Uri ProxyAddress
        {
            get { return new Uri("http://127.0.0.1:" + ((IPEndPoint)_Listener.LocalEndpoint).Port.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Registers a service account: tokens are issued to its client id when the assertion is
        /// signed with the key of the certificate.
        /// </summary>
        public void RegisterServiceAccount(string clientId, X509Certificate2 certificate)
        {
            _ServiceAccounts[clientId ?? throw new ArgumentNullException(nameof(clientId))] = certificate ?? throw new ArgumentNullException(nameof(certificate));
        }

        /// <summary>
        /// Whether the bearer token was issued here, is unexpired and was granted the scope.
        /// </summary>
        public static bool IsGranted(string accessToken, string scope)
        {
            return accessToken != null && IssuedTokens.TryGetValue(accessToken, out IssuedToken token)
                   && token.Expires > DateTime.UtcNow && token.Scopes.Contains(scope);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _Stopped = true;
            _Listener.Stop();
        }

        private void AcceptLoop()
        {
            while (!_Stopped)
            {
                TcpClient client;
                try
                {
                    client = _Listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream network = client.GetStream();
                    string connect = ReadLine(network);
                    while (ReadLine(network).Length > 0)
                    {
                    }

                    // Only the token host and the REST host are served; any other tunnel is
                    // refused, as Google's servers are not reachable from here.
                    bool token = connect != null && connect.StartsWith("CONNECT " + TokenHost + ":443 ", StringComparison.OrdinalIgnoreCase);
                    bool api = connect != null && connect.StartsWith("CONNECT " + ApiHost + ":443 ", StringComparison.OrdinalIgnoreCase);
                    if (!token && !api)
                    {
                        Write(network, "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\n\r\n");
                        return;
                    }

                    Write(network, "HTTP/1.1 200 Connection established\r\n\r\n");
                    using (var tls = new SslStream(network, false))
                    {
                        tls.AuthenticateAsServer(_ServerCertificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                        ServeRequest(tls, token);
                    }
                }
                catch (IOException)
                {
                }
                catch (AuthenticationException)
                {
                }
            }
        }

        private void ServeRequest(Stream stream, bool token)
        {
            string requestLine = ReadLine(stream);
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line;
            while ((line = ReadLine(stream)).Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }

            // Only a Content-Length body is read, so a chunked request body arrives here as empty,
            // where a real HTTP server would decode it.
            int length = headers.TryGetValue("Content-Length", out string lengthText) ? int.Parse(lengthText, CultureInfo.InvariantCulture) : 0;
            var body = new byte[length];
            for (int read = 0; read < length;)
            {
                int count = stream.Read(body, read, length - read);
                if (count == 0)
                {
                    break;
                }

                read += count;
            }

            if (!token)
            {
                ServeUserUpdate(stream, requestLine, headers, body);
                return;
            }

            if (requestLine == null || !requestLine.StartsWith("POST /token ", StringComparison.Ordinal))
            {
                Respond(stream, 404, new JObject { ["error"] = "not_found" });
                return;
            }

            var form = Encoding.UTF8.GetString(body).Split('&')
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : string.Empty);
            if (!form.TryGetValue("grant_type", out string grantType) || grantType != "urn:ietf:params:oauth:grant-type:jwt-bearer"
                || !form.TryGetValue("assertion", out string assertion))
            {
                Respond(stream, 400, new JObject { ["error"] = "unsupported_grant_type" });
                return;
            }

            string error = CheckAssertion(assertion, out string[] scopes);
            if (error != null)
            {
                Respond(stream, 400, new JObject { ["error"] = "invalid_grant", ["error_description"] = error });
                return;
            }

            string accessToken = "ya29." + Guid.NewGuid().ToString("N");
            IssuedTokens[accessToken] = new IssuedToken(scopes, DateTime.UtcNow.AddHours(1));
            Respond(stream, 200, new JObject { ["access_token"] = accessToken, ["token_type"] = "Bearer", ["expires_in"] = 3600 });
        }

        /// <summary>
        /// PUT /admin/directory/v1/users/{userKey} with a bearer token granted a user scope: the
        /// fields of the JSON body replace those of the stored user (null clears a field).
        /// </summary>
        private static void ServeUserUpdate(Stream stream, string requestLine, IDictionary<string, string> headers, byte[] body)
        {
            string[] request = (requestLine ?? string.Empty).Split(' ');
            // Only PUT on a user is served on the REST host; any other method or path, such as GET
            // or PATCH on the same user, gets 404 here, though the real Admin SDK answers them.
            if (request.Length < 2 || request[0] != "PUT" || !request[1].StartsWith(UsersPath, StringComparison.Ordinal))
            {
                Respond(stream, 404, new JObject { ["error"] = new JObject { ["code"] = 404, ["message"] = "Not Found" } });
                return;
            }

            string accessToken = headers.TryGetValue("Authorization", out string authorization) && authorization.StartsWith("Bearer ", StringComparison.Ordinal) ? authorization.Substring(7) : null;
            if (!IsGranted(accessToken, "https://www.googleapis.com/auth/admin.directory.user"))
            {
                Respond(stream, 401, new JObject { ["error"] = new JObject { ["code"] = 401, ["message"] = "Login Required." } });
                return;
            }

            string userKey = Uri.UnescapeDataString(request[1].Substring(UsersPath.Length));
            JObject changes = JObject.Parse(Encoding.UTF8.GetString(body));
            lock (GoogleDomainStore.Sync)
            {
                var user = GoogleDomainStore.Directory.FindUser(userKey);
                if (user == null)
                {
                    Respond(stream, 404, new JObject { ["error"] = new JObject { ["code"] = 404, ["message"] = "Resource Not Found: userKey" } });
                    return;
                }

                foreach (JProperty change in changes.Properties())
                {
                    var property = user.GetType().GetProperties().FirstOrDefault(p => string.Equals(p.Name, change.Name, StringComparison.OrdinalIgnoreCase));
                    if (property != null && property.CanWrite)
                    {
                        property.SetValue(user, change.Value.Type == JTokenType.Null ? null : change.Value.ToObject(property.PropertyType), null);
                    }
                }

                user.ETag = GoogleDomainStore.NewETag();
                Respond(stream, 200, JObject.FromObject(GoogleDomainStore.Directory.Present(user)));
            }
        }

        /// <summary>
        /// Checks a JWT bearer assertion: a registered issuer, this audience, an unexpired time and
        /// an RS256 signature made with the issuer's key. Returns null when it holds.
        /// </summary>
        private string CheckAssertion(string assertion, out string[] scopes)
        {
            scopes = new string[0];
            string[] parts = assertion.Split('.');
            if (parts.Length != 3)
            {
                return "Invalid JWT.";
            }

            JObject header = JObject.Parse(Encoding.UTF8.GetString(Base64Url(parts[0])));
            JObject payload = JObject.Parse(Encoding.UTF8.GetString(Base64Url(parts[1])));
            if ((string)header["alg"] != "RS256")
            {
                return "Unsupported signature algorithm.";
            }

            string issuer = (string)payload["iss"];
            if (issuer == null || !_ServiceAccounts.TryGetValue(issuer, out X509Certificate2 certificate))
            {
                return "Invalid issuer.";
            }

            // The audience only has to contain the token host here, whereas Google requires it to
            // be exactly the URL of its token endpoint.
            if (!((string)payload["aud"] ?? string.Empty).Contains(TokenHost))
            {
                return "Invalid audience.";
            }

            // Only the expiry is checked in this stub; Google also requires an iat claim and
            // refuses an assertion whose exp lies more than an hour after it.
            long expires = (long?)payload["exp"] ?? 0;
            if (DateTimeOffset.UtcNow.ToUnixTimeSeconds() > expires)
            {
                return "Expired assertion.";
            }

            var rsa = (RSACryptoServiceProvider)certificate.PublicKey.Key;
            byte[] signed = Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]);
            if (!rsa.VerifyData(signed, "SHA256", Base64Url(parts[2])))
            {
                return "Invalid JWT Signature.";
            }

            scopes = ((string)payload["scope"] ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return null;
        }

        private static byte[] Base64Url(string text)
        {
            string padded = text.Replace('-', '+').Replace('_', '/');
            padded += new string('=', (4 - (padded.Length % 4)) % 4);
            return Convert.FromBase64String(padded);
        }

        private static void Respond(Stream stream, int status, JObject body)
        {
            byte[] content = Encoding.UTF8.GetBytes(body.ToString(Newtonsoft.Json.Formatting.None));
            string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : status == 401 ? "Unauthorized" : "Bad Request";
            // Every answer closes the connection, so each tunnel carries a single request, whereas
            // Google's servers keep HTTP/1.1 connections open for further requests.
            Write(stream, "HTTP/1.1 " + status.ToString(CultureInfo.InvariantCulture) + " " + reason + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
                          + content.Length.ToString(CultureInfo.InvariantCulture) + "\r\nConnection: close\r\n\r\n");
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>A line of an HTTP head, without its CRLF; null at the end of the stream.</summary>
        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    return line.ToString().TrimEnd('\r');
                }

                line.Append((char)b);
            }

            return line.Length > 0 ? line.ToString() : null;
        }

        private sealed class IssuedToken
        {
            public IssuedToken(string[] scopes, DateTime expires)
            {
                Scopes = scopes;
                Expires = expires;
            }

            public string[] Scopes { get; }

            public DateTime Expires { get; }
        }
    }
}
