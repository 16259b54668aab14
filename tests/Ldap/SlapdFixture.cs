/*
 * Runs a throwaway slapd for the LDAP tests. When the binary exists, the fixture makes a temporary
 * directory, a one-day self-signed certificate, a slapd.conf for an mdb database with the sssvlv
 * overlay, and the base entries loaded offline with slapadd. It then trusts the certificate for
 * the current user and starts slapd in the foreground on a free loopback port. Output lines go to
 * a concurrent queue that tests poll through Log and WaitForLog. Without slapd the fixture does
 * nothing, so Dispose must cope with every field left null.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Elmerio.Product.IdentityBroker;
using Xunit;

namespace Security.Tests.Ldap
{
    /// <summary>
    /// A test skipped when Debian's slapd is not installed.
    /// </summary>
    public sealed class SlapdFactAttribute : FactAttribute
    {
        public SlapdFactAttribute()
        {
            // The check runs when xUnit builds the attribute, so a missing binary marks the test
            // skipped instead of failing inside the fixture.
            if (!File.Exists(SlapdFixture.SlapdPath))
            {
                Skip = "slapd is not installed (apt-get install slapd ldap-utils)";
            }
        }
    }

    /// <summary>
    /// A private slapd on 127.0.0.1 with the suffix dc=example,dc=test, a self-signed certificate for StartTLS,
    /// server-side sorting (the sssvlv overlay), and its stats log kept for the tests to read.
    /// </summary>
    public sealed class SlapdFixture : IDisposable
    {
        public const string SlapdPath = "/usr/sbin/slapd";
        public const string Suffix = "dc=example,dc=test";
        public const string People = "ou=people," + Suffix;
        public const string AdminDN = "cn=admin," + Suffix;
        public const string AdminPassword = "secret";

        private readonly string _Directory;
        private readonly Process _Slapd;
        private readonly string _TrustedCertificate;
        /// <summary>
        /// Filled from the process's output handler threads while tests read it, hence a concurrent
        /// queue.
        /// </summary>
        private readonly ConcurrentQueue<string> _Log = new ConcurrentQueue<string>();

        public SlapdFixture()
        {
            if (!File.Exists(SlapdPath))
            {
                // Leaves Port at 0 and every field null; the tests themselves are skipped by
                // SlapdFact, and Dispose checks each field for null.
                return;
            }

            // A fresh directory per fixture keeps the database, certificate and pid file apart
            // from other runs.
            _Directory = Path.Combine(Path.GetTempPath(), "slapd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_Directory, "db"));
            Port = FreePort();

            Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1/O={Path.GetFileName(_Directory)} -addext subjectAltName=IP:127.0.0.1 -keyout {_Directory}/key.pem -out {_Directory}/cert.pem");
            File.WriteAllText(Path.Combine(_Directory, "slapd.conf"), string.Join("\n",
                "include /etc/ldap/schema/core.schema",
                "include /etc/ldap/schema/cosine.schema",
                "include /etc/ldap/schema/inetorgperson.schema",
                "modulepath /usr/lib/ldap",
                "moduleload back_mdb",
                "moduleload sssvlv",
                $"pidfile {_Directory}/slapd.pid",
                $"TLSCertificateFile {_Directory}/cert.pem",
                $"TLSCertificateKeyFile {_Directory}/key.pem",
                "database mdb",
                "maxsize 10485760",
                $"suffix \"{Suffix}\"",
                $"rootdn \"{AdminDN}\"",
                $"rootpw {AdminPassword}",
                $"directory {_Directory}/db",
                "overlay sssvlv",
                ""));
            // The suffix entry comes first, then the people unit beneath it, because an entry's
            // parent must exist when it is added.
            File.WriteAllText(Path.Combine(_Directory, "base.ldif"),
                $"dn: {Suffix}\nobjectClass: dcObject\nobjectClass: organization\ndc: example\no: example\n\n" +
                $"dn: {People}\nobjectClass: organizationalUnit\nou: people\n");
            // Loaded offline into the mdb directory before slapd starts; a non-zero exit throws
            // from Run with slapadd's error output.
            Run("/usr/sbin/slapadd", $"-f {_Directory}/slapd.conf -l {_Directory}/base.ldif");

            // The test certificate is trusted for the current user while the tests run, as a real server's would be:
            // Mono's TLS (BoringSSL) reads the user's trusted roots from a hashed PEM directory.
            var trust = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust");
            Directory.CreateDirectory(trust);
            // The file name is openssl's subject hash plus .0, the form by which a hashed
            // certificate directory is looked up.
            _TrustedCertificate = Path.Combine(trust, Run("openssl", $"x509 -noout -subject_hash -in {_Directory}/cert.pem").Trim() + ".0");
            // Overwrites any copy left by an earlier run that had the same hash.
            File.Copy(Path.Combine(_Directory, "cert.pem"), _TrustedCertificate, true);

            // -d 256 keeps slapd in the foreground and logs each operation it receives.
            _Slapd = new Process
            {
                StartInfo = new ProcessStartInfo(SlapdPath, $"-d 256 -h ldap://127.0.0.1:{Port}/ -f {_Directory}/slapd.conf")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                },
            };
            // Null Data marks the end of a stream and is not logged.
            _Slapd.ErrorDataReceived += (sender, e) => { if (e.Data != null) _Log.Enqueue(e.Data); };
            _Slapd.OutputDataReceived += (sender, e) => { if (e.Data != null) _Log.Enqueue(e.Data); };
            _Slapd.Start();
            // Asynchronous reads can only begin after Start; both pipes are drained so slapd never
            // blocks on a full pipe.
            _Slapd.BeginErrorReadLine();
            _Slapd.BeginOutputReadLine();

            // Up to 100 attempts 100 ms apart, about ten seconds, for slapd to accept a TCP
            // connection; the first success ends the constructor.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            throw new InvalidOperationException("slapd did not start: " + string.Join("\n", _Log));
        }

        public int Port { get; }

        /// <summary>
        /// The lines slapd has logged so far.
        /// </summary>
        public string[] Log => _Log.ToArray();

        /// <summary>
        /// Waits up to two seconds for a log line that contains all the given parts.
        /// </summary>
        public bool WaitForLog(params string[] parts)
        {
            // Polls 40 times at 50 ms, taking a fresh snapshot of the log each time. All parts
            // must occur in one line: with parts "SRCH" and "base", a line holding both matches,
            // but two lines holding one each do not. With no parts, any logged line matches.
            for (var i = 0; i < 40; i++)
            {
                if (Log.Any(line => parts.All(line.Contains)))
                {
                    return true;
                }

                Thread.Sleep(50);
            }

            return false;
        }

        /// <summary>
        /// A connection to the test server with the given credentials; not yet bound.
        /// </summary>
        public LdapConnection Connect(string user = AdminDN, string password = AdminPassword)
        {
            // Defaults to the admin credentials; other values let tests try failing or different
            // accounts.
            return new LdapConnection("127.0.0.1", Port) { Credential = new NetworkCredential(user, password) };
        }

        /// <summary>
        /// A connection bound as the test administrator.
        /// </summary>
        public LdapConnection Bind()
        {
            var connection = Connect();

            connection.Bind();

            return connection;
        }

        public void Dispose()
        {
            // Kill ends the foreground slapd; the wait gives it up to five seconds to exit before
            // its directory is removed.
            if (_Slapd != null && !_Slapd.HasExited)
            {
                _Slapd.Kill();
                _Slapd.WaitForExit(5000);
            }

            // Takes back the trust the constructor added, so the user's roots do not keep the test
            // certificate.
            if (_TrustedCertificate != null)
            {
                File.Delete(_TrustedCertificate);
            }

            if (_Directory != null && Directory.Exists(_Directory))
            {
                Directory.Delete(_Directory, true);
            }
        }

        internal static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back before the listener is
            // released for slapd or the service to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);

            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            return port;
        }

        internal static string Run(string file, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true }))
            {
                // Standard error is read asynchronously while standard output is read to its end,
                // so neither pipe can fill and stall the child.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    // A failure carries the command line and the child's error output.
                    throw new InvalidOperationException($"{file} {arguments}: {error.Result}");
                }

                return output;
            }
        }
    }

    /// <summary>
    /// Every test class in the slapd collection receives this one fixture, so a single server and
    /// its data serve all of them.
    /// </summary>
    [CollectionDefinition(Name)]
    public sealed class SlapdCollection : ICollectionFixture<SlapdFixture>
    {
        public const string Name = "slapd";
    }
}
