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
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Adapters;

namespace Elmerio.Product.IdentityBroker.ChangeLog.Entity
{
    /// <summary>One change of the change log.</summary>
    public class ChangeLogItem : IChangeLogItem
    {
        /// <summary>Creates the item.</summary>
        public ChangeLogItem(long changeLogKey, Guid adapterId, ChangeLogChangeType changeType, DateTime changeTimestamp, string changes, DistinguishedName targetDistinguishedName, DistinguishedName newDistinguishedName)
        {
            ChangeLogKey = changeLogKey;
            AdapterId = adapterId;
            ChangeType = changeType;
            ChangeTimestamp = changeTimestamp;
            Changes = changes;
            TargetDistinguishedName = targetDistinguishedName;
            NewDistinguishedName = newDistinguishedName;
        }

        /// <inheritdoc />
        public long ChangeLogKey { get; private set; }
        /// <inheritdoc />
        public Guid AdapterId { get; private set; }
        /// <inheritdoc />
        public ChangeLogChangeType ChangeType { get; private set; }
        /// <inheritdoc />
        public DateTime ChangeTimestamp { get; private set; }
        /// <inheritdoc />
        public string Changes { get; private set; }
        /// <inheritdoc />
        public DistinguishedName TargetDistinguishedName { get; private set; }
        /// <inheritdoc />
        public DistinguishedName NewDistinguishedName { get; private set; }
    }

    /// <summary>The change log held in memory; the adapters record each change they make.</summary>
    public class ChangeLogEngine : IChangeLogEngine, IElmerioEnginePlugIn
    {
        private readonly object _Lock = new object();
        private readonly List<IChangeLogItem> _Items = new List<IChangeLogItem>();
        private long _LastChangeNumber;

        /// <summary>Records a change and gives it the next change number.</summary>
        public void Record(Guid adapterId, ChangeLogChangeType changeType, DistinguishedName target, DistinguishedName newName, string changes)
        {
            lock (_Lock)
            {
                _LastChangeNumber++;
                _Items.Add(new ChangeLogItem(_LastChangeNumber, adapterId, changeType, DateTime.UtcNow, changes, target, newName));
            }
        }

        /// <inheritdoc />
        public IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation)
        {
            lock (_Lock) return new ChangeLogContext(_Items.ToList(), _LastChangeNumber);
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

        private class ChangeLogContext : IChangeLogContext
        {
            private readonly long _LastChangeNumber;

            public ChangeLogContext(IList<IChangeLogItem> items, long lastChangeNumber)
            {
                ChangeLogs = items.AsQueryable();
                _LastChangeNumber = lastChangeNumber;
            }

            public IQueryable<IChangeLogItem> ChangeLogs { get; private set; }

            public long LastChangeNumber()
            {
                return _LastChangeNumber;
            }

            public void Dispose()
            {
            }
        }
    }
}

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
        private static readonly AsyncLocal<SecurityContext> _Context = new AsyncLocal<SecurityContext>();
        private readonly Dictionary<string, Tuple<string, LDAPAccessLevel>> _Users = new Dictionary<string, Tuple<string, LDAPAccessLevel>>(StringComparer.InvariantCultureIgnoreCase);
        private readonly AdapterEngine _AdapterEngine;

        /// <summary>Creates the engine from its configuration; a relative certificate path is taken from the base directory.</summary>
        public SecurityEngine(XElement securityElement, string baseDirectory, AdapterEngine adapterEngine)
        {
            if (securityElement == null) throw new ArgumentNullException("securityElement");
            _AdapterEngine = adapterEngine;
            foreach (var user in securityElement.Elements("User"))
            {
                _Users[(string)user.Attribute("name")] = Tuple.Create(
                    ((string)user.Attribute("passwordSha256") ?? string.Empty).ToLowerInvariant(),
                    (LDAPAccessLevel)Enum.Parse(typeof(LDAPAccessLevel), (string)user.Attribute("level") ?? "Read"));
            }
            var certificate = (string)securityElement.Attribute("certificate");
            if (!string.IsNullOrEmpty(certificate))
            {
                var path = Path.Combine(baseDirectory, certificate);
                if (File.Exists(path)) Certificate = new X509Certificate2(path, (string)securityElement.Attribute("certificatePassword") ?? string.Empty, X509KeyStorageFlags.Exportable);
            }
        }

        /// <inheritdoc />
        public X509Certificate2 Certificate { get; private set; }

        /// <inheritdoc />
        public void InitializeThread()
        {
            var context = new SecurityContext();
            _Context.Value = context;
            Thread.CurrentPrincipal = new GenericPrincipal(context, new string[0]);
        }

        /// <inheritdoc />
        public void RequireLDAPAccessLevel(LDAPAccessLevel level)
        {
            var context = _Context.Value;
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
            context.SetUser(string.Empty, LDAPAccessLevel.None);
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(password)) return true;
            if (string.IsNullOrEmpty(password)) return false;
            Tuple<string, LDAPAccessLevel> user;
            if (_Users.TryGetValue(name, out user) && user.Item1 == Hash(password))
            {
                context.SetUser(name, user.Item2);
                return true;
            }
            var dn = Elmerio.Product.IdentityBroker.Rfc2251.RfcRequestBase.TryParse(name);
            if (dn != null && _AdapterEngine != null && _AdapterEngine.CheckEntityPassword(dn, password))
            {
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
                get { return !string.IsNullOrEmpty(Name); }
            }

            public void SetUser(string name, LDAPAccessLevel level)
            {
                _User = Tuple.Create(name, level);
            }
        }
    }
}

namespace Elmerio.IdentityBroker.Configuration.Extensions
{
    /// <summary>
    /// The configuration engine over one XML file: each plug-in's document is the element named after its key,
    /// and a changed document sent by a plug-in replaces that element in the file.
    /// </summary>
    public class XmlConfigurationEngine : IConfigurationEngine, IElmerioEnginePlugIn, INotificationSink<IConfigurationChangedEvent>
    {
        private readonly object _Lock = new object();
        private readonly string _Path;
        private readonly XDocument _Document;

        /// <summary>Loads the file and listens for changed configurations.</summary>
        public XmlConfigurationEngine(string path, INotificationMessageService messageService)
        {
            if (path == null) throw new ArgumentNullException("path");
            if (messageService == null) throw new ArgumentNullException("messageService");
            _Path = path;
            _Document = XDocument.Load(path);
            messageService.Subscribe<IConfigurationChangedEvent>(this);
        }

        /// <summary>The whole document.</summary>
        public XElement Root
        {
            get { return _Document.Root; }
        }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey plugInKey)
        {
            lock (_Lock)
            {
                var element = _Document.Root.Element(plugInKey.Name);
                return element == null ? new XDocument() : new XDocument(new XElement(element));
            }
        }

        /// <inheritdoc />
        public void Notify(IConfigurationChangedEvent message)
        {
            if (message.Configuration == null || message.Configuration.Root == null) return;
            lock (_Lock)
            {
                var existing = _Document.Root.Element(message.PlugInKey.Name);
                if (existing != null) existing.ReplaceWith(new XElement(message.Configuration.Root));
                else _Document.Root.Add(new XElement(message.Configuration.Root));
                _Document.Save(_Path);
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
    }
}

namespace Elmerio.IdentityBroker
{
    /// <summary>The branding from the configuration.</summary>
    public class IdentityBrokerBranding : IIdentityBrokerBranding
    {
        /// <summary>Creates the branding.</summary>
        public IdentityBrokerBranding(string fullCompanyName, string companyAndProductName)
        {
            FullCompanyName = fullCompanyName ?? string.Empty;
            CompanyAndProductName = companyAndProductName ?? string.Empty;
        }

        /// <inheritdoc />
        public string FullCompanyName { get; private set; }

        /// <inheritdoc />
        public string CompanyAndProductName { get; private set; }
    }

    /// <summary>What a branded engine plug-in is made from.</summary>
    public class ElmerioEnginePlugInFactoryInformation<TBranding> : IElmerioEnginePlugInFactoryInformation<TBranding>
    {
        /// <summary>Creates the information.</summary>
        public ElmerioEnginePlugInFactoryInformation(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns, IScheduleComposite internalScheduler, IAsyncNotificationMessageService messageService, TBranding branding)
        {
            if (plugIns == null) throw new ArgumentNullException("plugIns");
            if (internalScheduler == null) throw new ArgumentNullException("internalScheduler");
            if (messageService == null) throw new ArgumentNullException("messageService");
            PlugIns = plugIns;
            InternalScheduler = internalScheduler;
            MessageService = messageService;
            Branding = branding;
        }

        /// <inheritdoc />
        public IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> PlugIns { get; private set; }
        /// <inheritdoc />
        public IScheduleComposite InternalScheduler { get; private set; }
        /// <inheritdoc />
        public IAsyncNotificationMessageService MessageService { get; private set; }
        /// <inheritdoc />
        public TBranding Branding { get; private set; }
    }
}
