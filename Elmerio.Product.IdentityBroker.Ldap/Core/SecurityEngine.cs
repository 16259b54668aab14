/*
 * Checks LDAP binds and access levels, and supplies the server's TLS certificate, all from one
 * configuration element. Users named in that element keep a lower-case SHA-256 hex hash and an
 * access level; a DN that is not among them can still bind, with read access, when the adapter
 * engine accepts its password. Each connection calls InitializeThread first, which puts a fresh
 * anonymous context in an async-local slot and in Thread.CurrentPrincipal. A later
 * AuthenticateLDAPUser rewrites that context, and RequireLDAPAccessLevel reads it, so both only
 * see users on flows started after InitializeThread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Adapters;

namespace Elmerio.IdentityBroker.Security
{
    /// <summary>
    /// The security of the gateway: users from the &lt;SecurityEngine&gt; configuration (SHA-256 password hashes,
    /// each with an access level) and adapter entities whose password was set (read access), and the TLS certificate.
    /// The current user lives in a context that each connection gets from <see cref="InitializeThread"/> and that
    /// flows to the work the connection starts.
    /// </summary>
    public class SecurityEngine : ISecurityEngine, IElmerioEnginePlugIn
    {
        /// <summary>
        /// Static and async-local, so one slot serves every engine instance, and each connection's
        /// flow sees only the context it set; work started after the set inherits it.
        /// </summary>
        private static readonly AsyncLocal<SecurityContext> _Context = new AsyncLocal<SecurityContext>();
        /// <summary>
        /// Names match without regard to case, so "Admin" and "admin" are one user.
        /// </summary>
        private readonly Dictionary<string, Tuple<string, LDAPAccessLevel>> _Users = new Dictionary<string, Tuple<string, LDAPAccessLevel>>(StringComparer.InvariantCultureIgnoreCase);
        private readonly AdapterEngine _AdapterEngine;

        /// <summary>Creates the engine from its configuration; a relative certificate path is taken from the base directory.</summary>
        public SecurityEngine(XElement securityElement, string baseDirectory, AdapterEngine adapterEngine)
        {
            if (securityElement == null) throw new ArgumentNullException("securityElement");
            _AdapterEngine = adapterEngine;
            foreach (var user in securityElement.Elements("User"))
            {
                // A repeated user name overwrites the earlier entry. A missing name gives a null
                // key, which the dictionary rejects. A missing level means Read, and an unknown
                // level makes Enum.Parse throw. Hashes are lower-cased so they compare equal to
                // Hash's lower-case output.
                _Users[(string)user.Attribute("name")] = Tuple.Create(
                    ((string)user.Attribute("passwordSha256") ?? string.Empty).ToLowerInvariant(),
                    (LDAPAccessLevel)Enum.Parse(typeof(LDAPAccessLevel), (string)user.Attribute("level") ?? "Read"));
            }
            var certificate = (string)securityElement.Attribute("certificate");
            if (!string.IsNullOrEmpty(certificate))
            {
                var path = Path.Combine(baseDirectory, certificate);
                // When the file is absent, Certificate stays null and no error is raised; an empty
                // password is used when none is configured.
                if (File.Exists(path)) Certificate = new X509Certificate2(path, (string)securityElement.Attribute("certificatePassword") ?? string.Empty, X509KeyStorageFlags.Exportable);
            }
        }

        /// <inheritdoc />
        public X509Certificate2 Certificate { get; private set; }

        /// <inheritdoc />
        public void InitializeThread()
        {
            // The same context object serves as the principal's identity, so
            // Thread.CurrentPrincipal.Identity.Name follows every later SetUser on it.
            var context = new SecurityContext();
            _Context.Value = context;
            Thread.CurrentPrincipal = new GenericPrincipal(context, new string[0]);
        }

        /// <inheritdoc />
        public void RequireLDAPAccessLevel(LDAPAccessLevel level)
        {
            var context = _Context.Value;
            // A flow that never ran InitializeThread counts as None. Levels compare by their enum
            // values, so, for example, a Read user asking for a higher level throws.
            var current = context == null ? LDAPAccessLevel.None : context.Level;
            if (current < level)
            {
                throw new ElmerioSecurityException(string.Format("'{0}' has {1} access; {2} is needed.", context == null ? string.Empty : context.Name, current, level));
            }
        }

        /// <inheritdoc />
        public bool AuthenticateLDAPUser(string name, string password)
        {
            var context = _Context.Value;
            if (context == null) return false;
            // The user is reset before any check, so a failed bind leaves the connection anonymous
            // rather than keeping an earlier login.
            context.SetUser(string.Empty, LDAPAccessLevel.None);
            // Empty name and empty password together form an anonymous bind: it succeeds, but with
            // level None.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(password)) return true;
            // A name with an empty password is refused before any lookup.
            if (string.IsNullOrEmpty(password)) return false;
            Tuple<string, LDAPAccessLevel> user;
            // Configured users are tried first; when a configured name matches but the hash does
            // not, the name is still tried as an adapter DN below.
            if (_Users.TryGetValue(name, out user) && user.Item1 == Hash(password))
            {
                context.SetUser(name, user.Item2);
                return true;
            }
            var dn = Elmerio.Product.IdentityBroker.Rfc2251.RfcRequestBase.TryParse(name);
            if (dn != null && _AdapterEngine != null && _AdapterEngine.CheckEntityPassword(dn, password))
            {
                // Entity logins always get Read, whatever the entity is.
                context.SetUser(name, LDAPAccessLevel.Read);
                return true;
            }
            return false;
        }

        /// <summary>The lower-case hex SHA-256 of a password, as the configuration stores it.</summary>
        public static string Hash(string password)
        {
            using (var sha = SHA256.Create())
            {
                // A null password hashes as the empty string. "x2" writes each of the 32 bytes as
                // two lower-case hex digits, giving 64 characters.
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)).Select(b => b.ToString("x2")));
            }
        }

        /// <inheritdoc />
        public void Initialize()
        {
        }

        /// <inheritdoc />
        public void Start()
        {
        }

        /// <inheritdoc />
        public void Stop()
        {
        }

        /// <inheritdoc />
        public void Dispose()
        {
        }

        /// <summary>The user of one connection.</summary>
        private class SecurityContext : IIdentity
        {
            /// <summary>
            /// The name and level are replaced together as one tuple, so one read of _User never
            /// pairs the name of one login with the level of another.
            /// </summary>
            private volatile Tuple<string, LDAPAccessLevel> _User = Tuple.Create(string.Empty, LDAPAccessLevel.None);

            public LDAPAccessLevel Level
            {
                get { return _User.Item2; }
            }

            public string Name
            {
                get { return _User.Item1; }
            }

            public string AuthenticationType
            {
                get { return "LDAP simple"; }
            }

            public bool IsAuthenticated
            {
                // Fresh contexts and anonymous binds have empty names, so they are not
                // authenticated even though the bind succeeded.
                get { return !string.IsNullOrEmpty(Name); }
            }

            public void SetUser(string name, LDAPAccessLevel level)
            {
                _User = Tuple.Create(name, level);
            }
        }
    }
}
