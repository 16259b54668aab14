using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The branding of the product.</summary>
    public interface IElmerioBranding
    {
        /// <summary>The full company name.</summary>
        string FullCompanyName { get; }

        /// <summary>The company and product name.</summary>
        string CompanyAndProductName { get; }
    }

    /// <summary>The branding of the Identity Broker.</summary>
    public interface IIdentityBrokerBranding : IElmerioBranding
    {
    }

    /// <summary>The version of a plug-in.</summary>
    public interface IPlugInVersion
    {
        /// <summary>The version.</summary>
        Version Version { get; }
    }

    /// <summary>The version of the service, taken from the Identity Broker core assembly.</summary>
    public class ServiceVersion : IPlugInVersion
    {
        /// <inheritdoc />
        public Version Version
        {
            get { return typeof(ServiceVersion).Assembly.GetName().Version; }
        }
    }

    /// <summary>
    /// A single shared instance of <typeparamref name="T"/>: the name the Identity Broker parts use for
    /// <see cref="SingleTypeSingletonBase{TType}"/>, so that a plug-in key's instance is the one its own base holds.
    /// </summary>
    public abstract class SingletonBase<T> : SingleTypeSingletonBase<T>
    {
    }

    /// <summary>What a branded engine plug-in is made from.</summary>
    public interface IElmerioEnginePlugInFactoryInformation<out TBranding> : IDependencyPlugInFactoryInformation<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
    {
        /// <summary>The engine's own scheduler.</summary>
        IScheduleComposite InternalScheduler { get; }

        /// <summary>The message service.</summary>
        IAsyncNotificationMessageService MessageService { get; }

        /// <summary>The branding.</summary>
        TBranding Branding { get; }
    }

    /// <summary>Creates a branded engine plug-in once its dependencies exist.</summary>
    public interface IElmerioEnginePlugInFactory<in TBranding> : IDependencyPlugInFactory<IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation<TBranding>, IElmerioEnginePlugInKey>
    {
        /// <summary>The plug-in's version.</summary>
        IPlugInVersion PlugInVersion { get; }
    }

    /// <summary>The key of the adapter engine.</summary>
    public class AdapterEnginePlugInKey : ElmerioEnginePlugInKeyBase<AdapterEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "AdapterEngine"; }
        }
    }

    /// <summary>The key of the configuration engine.</summary>
    public class ConfigurationEnginePlugInKey : ElmerioEnginePlugInKeyBase<ConfigurationEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ConfigurationEngine"; }
        }
    }

    /// <summary>The key of the change log engine.</summary>
    public class ChangeLogEnginePlugInKey : ElmerioEnginePlugInKeyBase<ChangeLogEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "ChangeLogEngine"; }
        }
    }

    /// <summary>The key of the security engine.</summary>
    public class SecurityEnginePlugInKey : ElmerioEnginePlugInKeyBase<SecurityEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "SecurityEngine"; }
        }
    }

    /// <summary>Base of the accessors that reach another engine through the shared plug-in dictionary.</summary>
    public abstract class EngineAccessorBase<TEngine, TKey>
        where TEngine : class
        where TKey : class, IElmerioEnginePlugInKey, new()
    {
        private readonly IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> _PlugIns;

        /// <summary>Creates the accessor.</summary>
        protected EngineAccessorBase(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns)
        {
            if (plugIns == null) throw new ArgumentNullException("plugIns");
            _PlugIns = plugIns;
        }

        /// <summary>The engine, looked up on each call.</summary>
        protected TEngine Engine
        {
            get { return (TEngine)_PlugIns[SingletonBase<TKey>.Instance]; }
        }
    }

    /// <summary>The adapter engine as registered in the plug-ins.</summary>
    public class AdapterEngineAccessor : EngineAccessorBase<IAdapterEngine, AdapterEnginePlugInKey>, IAdapterEngine
    {
        /// <summary>Creates the accessor.</summary>
        public AdapterEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public IAdapterRepository AdapterRepository
        {
            get { return Engine.AdapterRepository; }
        }

        /// <inheritdoc />
        public IAdapterConfiguration GetAdapterConfiguration(Guid adapterId)
        {
            return Engine.GetAdapterConfiguration(adapterId);
        }

        /// <inheritdoc />
        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> GetAdapterSchemaTypes(Guid adapterId)
        {
            return Engine.GetAdapterSchemaTypes(adapterId);
        }
    }

    /// <summary>The configuration engine as registered in the plug-ins.</summary>
    public class ConfigurationEngineAccessor : EngineAccessorBase<IConfigurationEngine, ConfigurationEnginePlugInKey>, IConfigurationEngine
    {
        /// <summary>Creates the accessor.</summary>
        public ConfigurationEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey plugInKey)
        {
            return Engine.RetrieveConfiguration(plugInKey);
        }
    }

    /// <summary>The change log engine as registered in the plug-ins.</summary>
    public class ChangeLogEngineAccessor : EngineAccessorBase<IChangeLogEngine, ChangeLogEnginePlugInKey>, IChangeLogEngine
    {
        /// <summary>Creates the accessor.</summary>
        public ChangeLogEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation)
        {
            return Engine.CreateComponent(factoryInformation);
        }
    }

    /// <summary>The security engine as registered in the plug-ins.</summary>
    public class SecurityEngineAccessor : EngineAccessorBase<ISecurityEngine, SecurityEnginePlugInKey>, ISecurityEngine
    {
        /// <summary>Creates the accessor.</summary>
        public SecurityEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public X509Certificate2 Certificate
        {
            get { return Engine.Certificate; }
        }

        /// <inheritdoc />
        public void InitializeThread()
        {
            Engine.InitializeThread();
        }

        /// <inheritdoc />
        public void RequireLDAPAccessLevel(LDAPAccessLevel level)
        {
            Engine.RequireLDAPAccessLevel(level);
        }

        /// <inheritdoc />
        public bool AuthenticateLDAPUser(string name, string password)
        {
            return Engine.AuthenticateLDAPUser(name, password);
        }
    }

    /// <summary>
    /// The security of the service: who the current user is, what they may do, the server certificate.
    /// </summary>
    public interface ISecurityEngine
    {
        /// <summary>The server certificate for TLS, or null.</summary>
        X509Certificate2 Certificate { get; }

        /// <summary>Gives the current thread (and the work it starts) its own anonymous security context.</summary>
        void InitializeThread();

        /// <summary>Throws <see cref="ElmerioSecurityException"/> unless the current user has the level.</summary>
        void RequireLDAPAccessLevel(LDAPAccessLevel level);

        /// <summary>Checks a simple bind and makes its user the current user; an empty name is anonymous.</summary>
        bool AuthenticateLDAPUser(string name, string password);
    }

    /// <summary>The stored configuration of the engines.</summary>
    public interface IConfigurationEngine
    {
        /// <summary>The configuration document of a plug-in.</summary>
        XDocument RetrieveConfiguration(IElmerioEnginePlugInKey plugInKey);
    }

    /// <summary>A plug-in's configuration changed and is to be saved.</summary>
    public interface IConfigurationChangedEvent : INotificationMessage
    {
        /// <summary>The plug-in.</summary>
        IElmerioEnginePlugInKey PlugInKey { get; }

        /// <summary>The new document.</summary>
        XDocument Configuration { get; }
    }

    /// <summary>Sends a plug-in's changed configuration.</summary>
    public interface IConfigurationChangedExecutor
    {
        /// <summary>Sends the document.</summary>
        void Send(XDocument configuration);
    }

    /// <summary>Sends a plug-in's changed configuration through the message service to the configuration engine.</summary>
    public class ConfigurationChangedExecutor : IConfigurationChangedExecutor
    {
        private readonly INotificationMessageService _MessageService;
        private readonly IElmerioEnginePlugInKey _PlugInKey;

        /// <summary>Creates the executor.</summary>
        public ConfigurationChangedExecutor(INotificationMessageService messageService, IElmerioEnginePlugInKey plugInKey)
        {
            if (messageService == null) throw new ArgumentNullException("messageService");
            if (plugInKey == null) throw new ArgumentNullException("plugInKey");
            _MessageService = messageService;
            _PlugInKey = plugInKey;
        }

        /// <inheritdoc />
        public void Send(XDocument configuration)
        {
            _MessageService.NotifyRegisteredSinksOfMessage<IConfigurationChangedEvent>(new ConfigurationChangedEvent(_PlugInKey, configuration));
        }

        private class ConfigurationChangedEvent : IConfigurationChangedEvent
        {
            public ConfigurationChangedEvent(IElmerioEnginePlugInKey plugInKey, XDocument configuration)
            {
                PlugInKey = plugInKey;
                Configuration = configuration;
            }

            public IElmerioEnginePlugInKey PlugInKey { get; private set; }

            public XDocument Configuration { get; private set; }
        }
    }
}
