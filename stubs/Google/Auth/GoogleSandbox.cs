// Stand-in for the Google Cloud side of a service account: makes the account's p12 key (as the
// Google console does) and runs the token server stand-in for this process, trusted by it through
// the user's Mono trust directory while it runs and reached through the https_proxy setting. Keys and certificates
// are made with the openssl command.
namespace Google.Stubs
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// The token server and service accounts of the in-memory Google domain, for this process.
    /// </summary>
    public sealed class GoogleSandbox : IDisposable
    {
        /// <summary>The password Google gives every p12 key it makes.</summary>
        public const string KeyPassword = "notasecret";

        private readonly string _Directory;
        private readonly string _TrustedCertificate;

        private GoogleSandbox(string directory, GoogleTokenServer tokenServer, string trustedCertificate)
        {
            _Directory = directory;
            TokenServer = tokenServer;
            _TrustedCertificate = trustedCertificate;
        }

        /// <summary>The token server stand-in.</summary>
        public GoogleTokenServer TokenServer { get; }

        /// <summary>
        /// Starts the token server for this process. Must run before the process makes its first
        /// TLS connection, as the trust directory is read then.
        /// </summary>
        public static GoogleSandbox Start(string directory)
        {
            Directory.CreateDirectory(directory);
            string config = Path.Combine(directory, "token-server.cnf");
            File.WriteAllText(config, "[req]\ndistinguished_name=dn\nx509_extensions=ext\nprompt=no\n[dn]\nCN=" + GoogleTokenServer.TokenHost
                                      + "\n[ext]\nbasicConstraints=critical,CA:TRUE\nkeyUsage=critical,digitalSignature,keyEncipherment,keyCertSign\nextendedKeyUsage=serverAuth\nsubjectAltName=DNS:"
                                      + GoogleTokenServer.TokenHost + ",DNS:" + GoogleTokenServer.ApiHost + "\n");
            string certificatePem = Path.Combine(directory, "token-server.pem");
            string keyPem = Path.Combine(directory, "token-server.key");
            string p12 = Path.Combine(directory, "token-server.p12");
            OpenSsl("req -x509 -newkey rsa:2048 -nodes -days 2 -config \"" + config + "\" -keyout \"" + keyPem + "\" -out \"" + certificatePem + "\"");
            OpenSsl("pkcs12 -export -legacy -inkey \"" + keyPem + "\" -in \"" + certificatePem + "\" -out \"" + p12 + "\" -passout pass:" + KeyPassword);
            string hash = OpenSsl("x509 -hash -noout -in \"" + certificatePem + "\"").Trim();

            // Mono reads its trusted roots from the application-data folder's .mono/new-certs/Trust,
            // named by subject hash; the certificate is trusted there while the sandbox runs.
            string trust = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
            Directory.CreateDirectory(trust);
            string trustedCertificate = Path.Combine(trust, hash + ".0");
            File.Copy(certificatePem, trustedCertificate, true);

            var server = new GoogleTokenServer(new X509Certificate2(p12, KeyPassword, X509KeyStorageFlags.Exportable));
            Environment.SetEnvironmentVariable("https_proxy", server.ProxyAddress.ToString());
            return new GoogleSandbox(directory, server, trustedCertificate);
        }

        /// <summary>
        /// Makes a service account: its p12 key file, registered with the token server under the
        /// client id. Returns the path of the key file.
        /// </summary>
        public string CreateServiceAccount(string clientId)
        {
            string name = "service-account-" + Guid.NewGuid().ToString("N");
            string keyPem = Path.Combine(_Directory, name + ".key");
            string certificatePem = Path.Combine(_Directory, name + ".pem");
            string p12 = Path.Combine(_Directory, name + ".p12");
            OpenSsl("req -x509 -newkey rsa:2048 -nodes -days 2 -subj \"/CN=" + clientId + "\" -keyout \"" + keyPem + "\" -out \"" + certificatePem + "\"");
            OpenSsl("pkcs12 -export -legacy -inkey \"" + keyPem + "\" -in \"" + certificatePem + "\" -out \"" + p12 + "\" -passout pass:" + KeyPassword);
            TokenServer.RegisterServiceAccount(clientId, new X509Certificate2(certificatePem));
            return p12;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            TokenServer.Dispose();
            File.Delete(_TrustedCertificate);
        }

        private static string OpenSsl(string arguments)
        {
            var start = new ProcessStartInfo("openssl", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("openssl " + arguments + " failed: " + error);
                }

                return output;
            }
        }
    }
}
