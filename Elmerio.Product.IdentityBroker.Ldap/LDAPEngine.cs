/*
 * Runs the LDAP endpoint: it binds a TCP listener, accepts clients on a thread-pool loop, and
 * builds a connection object for each client through the connection factory. It also keeps the
 * engine settings and saves and broadcasts them whenever they change. Initialize must run before
 * Start or any use of Configuration, because the settings stay null until the stored XML is read.
 * Connections and stored paged-search results are shared with every connection and with the
 * cleanup handler. While the endpoint is enabled, the engine subscribes to cleanup messages; on
 * each one it drops dead connections and ages out idle paged searches, and a job scheduled once a
 * minute is registered in the constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;

using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker.Adapters;

namespace Elmerio.Product.IdentityBroker
{
    public class LDAPEngine : ILDAPEngine, INotificationSink<ILDAPCleanup>
    {
        #region Fields
        private const string Localhost = "localhost";
        /// <summary>
        /// Period of the cleanup job registered in the constructor: one minute.
        /// </summary>
        private static readonly TimeSpan CleanupInterval = new TimeSpan(0, 1, 0);
        /// <summary>
        /// A paged search whose last access is older than 30 seconds is marked inactive by the
        /// cleanup pass.
        /// </summary>
        private static readonly TimeSpan PagedSearchActiveTimeout = new TimeSpan(0, 0, 30);
        /// <summary>
        /// A paged search idle for more than two hours is removed entirely.
        /// </summary>
        private static readonly TimeSpan PagedSearchLifetimeTimeout = new TimeSpan(2, 0, 0);

        /// <summary>
        /// Connections are added by the accept loop, closed when the endpoint is disabled, and
        /// removed and disposed by the cleanup handler once they are no longer available.
        /// </summary>
        private readonly IThreadsafeList<ILDAPConnection> _CurrentConnections;
        private TcpListener _Listener;
        #endregion

        #region Properties
        public ILDAPEngineConfiguration Configuration
        {
            get { return _Configuration; }
            // The new settings are saved and broadcast first. The listener is rebuilt only when
            // the host or port changed. If rebinding fails, the old settings are saved back and
            // rebound to the old address, and the original error is rethrown.
            set
            {
                var originalConfiguration = _Configuration;
                var originalIP = _Configuration.IPAddress;
                var originalPort = _Configuration.PortNumber;

                ConfigurationChange(() => _Configuration = value);

                if (originalIP != _Configuration.IPAddress || originalPort != _Configuration.PortNumber)
                {
                    DisableEndpoint();
                    try
                    {
                        UnsafeEnableEndpoint();
                    }
                    catch (Exception ex)
                    {
                        _MessageService.LogError(string.Format(LDAPEngineResources.EndpointChangeFailureLogMessage, ex.Message), "LDAP Engine");
                        // The old settings are saved and broadcast again. If the old address also
                        // fails to bind, that error propagates from here instead.
                        ConfigurationChange(() => _Configuration = originalConfiguration);
                        DisableEndpoint();
                        UnsafeEnableEndpoint();
                        throw;
                    }
                }
            }
        }

        public HashSet<ObjectIdentifier> SupportedSearchControls { get; private set; }

        #endregion

        #region Attributes
        private readonly IAdapterEngine _AdapterEngine;
        private readonly IChangeLogEngine _ChangeLogEngine;
        private readonly IAsyncNotificationMessageService _MessageService;
        private readonly IConfigurationEngine _ConfigurationEngine;
        private readonly ILDAPConnectionFactory _ConnectionFactory;
        private readonly ILDAPRequestHandlerFactoryRepository _HandlerFactoryRepository;
        private readonly LDAPEnginePlugInKey _PlugInKey;
        private readonly IIdentityBrokerBranding _Branding;

        private readonly IConfigurationChangedExecutor _ConfigurationChangedExecutor;
        /// <summary>
        /// Serializes a settings change with its broadcast, so each broadcast document matches the
        /// settings it was generated from.
        /// </summary>
        private readonly System.Threading.Mutex _Mutex;

        private ILDAPEngineConfiguration _Configuration;

        /// <summary>
        /// Written by enable and disable, and read by the accept loop on a thread-pool thread to
        /// decide whether to keep accepting.
        /// </summary>
        private LDAPEndpointStatus _EndpointStatus = LDAPEndpointStatus.Disabled;

        /// <summary>
        /// Stored paged-search results keyed by Guid, handed to every connection through the
        /// factory information and pruned by the cleanup handler.
        /// </summary>
        private readonly IDictionary<Guid, IStoredSearchResults> _CurrentSearchRequests;
        #endregion

        #region Constructors
        public LDAPEngine(IScheduleComposite internalScheduler, IAdapterEngine adapterEngine, IAsyncNotificationMessageService messageService, IChangeLogEngine changeLogEngine, IConfigurationEngine configurationEngine, ILDAPConnectionFactory connectionFactory, ILDAPRequestHandlerFactoryRepository handlerFactoryRepository, LDAPEnginePlugInKey plugInKey, IIdentityBrokerBranding branding)
        {
            if (internalScheduler == null) { throw new ArgumentNullException(nameof(internalScheduler)); }
            if (adapterEngine == null) { throw new ArgumentNullException(nameof(adapterEngine)); }
            if (messageService == null) { throw new ArgumentNullException(nameof(messageService)); }
            if (changeLogEngine == null) { throw new ArgumentNullException(nameof(changeLogEngine)); }
            if (configurationEngine == null) { throw new ArgumentNullException(nameof(configurationEngine)); }
            if (handlerFactoryRepository == null) { throw new ArgumentNullException(nameof(handlerFactoryRepository)); }
            if (plugInKey == null) { throw new ArgumentNullException(nameof(plugInKey)); }
            if (branding == null) { throw new ArgumentNullException(nameof(branding)); }

            _AdapterEngine = adapterEngine;
            _ChangeLogEngine = changeLogEngine;
            _MessageService = messageService;
            _ConfigurationEngine = configurationEngine;
            _ConnectionFactory = connectionFactory;
            _HandlerFactoryRepository = handlerFactoryRepository;
            _PlugInKey = plugInKey;
            _Branding = branding;

            _ConfigurationChangedExecutor = new ConfigurationChangedExecutor(_MessageService, _PlugInKey);

            _Mutex = new Mutex();
            _CurrentConnections = new ThreadsafeList<ILDAPConnection>();
            _CurrentSearchRequests = new ConcurrentDictionary<Guid, IStoredSearchResults>();

            SupportedSearchControls = new HashSet<ObjectIdentifier>
            {
                (ObjectIdentifier)"1.2.840.113556.1.4.319" // SimplePagedResults
            };

            // The cleanup job runs every CleanupInterval for the life of the engine, whether or
            // not the endpoint is enabled.
            internalScheduler.Add(new Schedule(new LDAPCleanupJob(_MessageService), new RecurringTimespanTiming(CleanupInterval, new TimingContext())));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the settings from the configuration store; nothing is broadcast here, because the
        /// loaded settings already match the stored ones.
        /// </summary>
        public void Initialize()
        {
            var document = _ConfigurationEngine.RetrieveConfiguration(_PlugInKey);

            InitializeFromXml(document);
        }

        /// <summary>
        /// Bind failures are logged and swallowed by EnableEndpoint, so Start does not throw when
        /// the port is unavailable.
        /// </summary>
        public void Start()
        {
            EnableEndpoint();
        }

        public void Stop()
        {
            DisableEndpoint();
        }

        /// <summary>
        /// The assignment and the broadcast run together under the mutex, so two concurrent setters
        /// cannot broadcast each other's settings.
        /// </summary>
        private void ConfigurationChange(Action action)
        {
            _Mutex.WaitOnMutex(() =>
            {
                action();

                UpdateConfiguration();
            });
        }

        private void UpdateConfiguration()
        {
            var updatedConfiguration = GenerateEngineConfiguration();

            _ConfigurationChangedExecutor.Send(updatedConfiguration);
        }

        /// <summary>
        /// Missing root, ConnectionDetails or BulkUpdateConfiguration elements raise a
        /// configuration exception; maxOperations is read with 10000 passed as its fallback.
        /// </summary>
        private void InitializeFromXml(XDocument document)
        {
            var rootElement = document.Root;
            if (rootElement == null)
            {
                throw new ElmerioConfigurationException(LDAPConfigurationResources.MissingRootConfigurationTemplate);
            }

            var connectionDetailElement = rootElement.Element("ConnectionDetails");
            if (connectionDetailElement == null)
            {
                throw new ElmerioConfigurationException(LDAPConfigurationResources.MissingElementLDAPConfigurationTemplate.FormatWith("ConnectionDetails"));
            }
            var ip = connectionDetailElement.AttributeValue("host");
            var port = connectionDetailElement.AttributeIntegerValue("port");

            var bulkUpdateElement = rootElement.Element("BulkUpdateConfiguration");
            if (bulkUpdateElement == null)
            {
                throw new ElmerioConfigurationException(LDAPConfigurationResources.MissingElementLDAPConfigurationTemplate.FormatWith("BulkUpdateConfiguration"));
            }
            var maxOperations = bulkUpdateElement.AttributeIntegerValue("maxOperations",10000);

            _Configuration = new LDAPEngineConfiguration(ip, port, maxOperations);
        }

        /// <summary>
        /// Builds the same shape that InitializeFromXml reads: an LDAPEngine root holding
        /// ConnectionDetails with host and port, and BulkUpdateConfiguration with maxOperations.
        /// </summary>
        private XDocument GenerateEngineConfiguration()
        {
            var connectionDetailElement = new XElement("ConnectionDetails",
                    new XAttribute("host", Configuration.IPAddress),
                    new XAttribute("port", Configuration.PortNumber)
                );
            var bulkUpdateElement = new XElement("BulkUpdateConfiguration",
                new XAttribute("maxOperations", Configuration.MaxOperations)
                );

            var document = new XDocument(XElementExtensions.StandardXDeclaration, new XElement("LDAPEngine", connectionDetailElement, bulkUpdateElement));
            return document;
        }

        public IEnumerable<BasicLDAPConnectionInformation> GetActiveConnections()
        {
            // The query is lazy and runs when the caller enumerates it; it skips connections that
            // have dropped but are still listed until cleanup removes them.
            return _CurrentConnections
                .Where(connection => connection.IsConnectionAvailable)
                .Select(connection => new BasicLDAPConnectionInformation(connection.InitialConnectTime, connection.Address));
        }

        public LDAPEndpointStatus GetLDAPEndpointStatus()
        {
            return _EndpointStatus;
        }

        public void UpdateLDAPEndpointStatus(LDAPEndpointStatus endpointStatus)
        {
            // Asking for the current status does nothing, so an enabled endpoint is not rebound.
            if (endpointStatus == _EndpointStatus)
            {
                return;
            }

            switch (endpointStatus)
            {
                case LDAPEndpointStatus.Enabled:
                    EnableEndpoint();
                    break;
                case LDAPEndpointStatus.Disabled:
                    DisableEndpoint();
                    break;
            }
        }

        public void Dispose()
        {
        }
        #endregion

        #region Listener functions
        /// <summary>
        /// Used by Start and by status changes: a failure is logged and the endpoint is torn down
        /// as far as possible, with teardown errors ignored. The setter calls UnsafeEnableEndpoint
        /// directly so that it sees the error.
        /// </summary>
        private void EnableEndpoint()
        {
            try
            {
                UnsafeEnableEndpoint();
            }
            catch (Exception exception)
            {
                _MessageService.LogError(string.Format(LDAPEngineResources.EndpointStartupFailureLogMessage, exception), "LDAP Engine");
                try
                {
                    DisableEndpoint();
                }
                catch (Exception)
                {
                }
            }
        }

        private void UnsafeEnableEndpoint()
        {
            try
            {
                var ipAddress = Configuration.IPAddress == Localhost ? IPAddress.Loopback : IPAddress.Parse(Configuration.IPAddress);
                var ip = new IPEndPoint(ipAddress, Configuration.PortNumber);

                _Listener = new TcpListener(ip);
                _Listener.Start();

                // The status is set before the accept loop is queued. The loop checks the status
                // first, so it would exit straight away if it ran before this line.
                _EndpointStatus = LDAPEndpointStatus.Enabled;
                ThreadPool.QueueUserWorkItem(Listen);

                var message = string.Format(LDAPEngineResources.EndpointStartedLogMessage, _Listener.LocalEndpoint);
                _MessageService.Log(message, "LDAP Engine");

                // Cleanup messages are handled only while the endpoint is enabled; DisableEndpoint
                // unsubscribes.
                _MessageService.Subscribe<ILDAPCleanup>(this);
                _MessageService.NotifyRegisteredSinksOfMessage(new LDAPEnableEndpointSucceededAlert(Configuration.IPAddress, Configuration.PortNumber));
            }
            catch (Exception ex)
            {
                // A failed-alert is sent before the rethrow, so listeners learn of the failure
                // even when the caller swallows the exception.
                _MessageService.NotifyRegisteredSinksOfMessage(new LDAPEnableEndpointFailedAlert(Configuration.IPAddress, Configuration.PortNumber, string.Format(LDAPEngineResources.EndpointStartupFailureLogMessage, ex.Message)));
                throw;
            }
        }

        private void DisableEndpoint()
        {
            // Open connections are closed but left in the list, where cleanup later removes them
            // once they report as unavailable.
            _CurrentConnections.Visit(conn => conn.CloseConnection());
            _EndpointStatus = LDAPEndpointStatus.Disabled;
            _MessageService.Unsubscribe<ILDAPCleanup>(this);

            if (_Listener != null)
            {
                // Stopping the listener makes a blocked AcceptTcpClient throw a SocketException;
                // the status is already Disabled by then, so the accept loop ends.
                _Listener.Stop();
                _Listener = null;
            }
        }

        private void Listen(object obj)
        {
            // Runs on a thread-pool thread until the status leaves Enabled or the listener is
            // cleared by DisableEndpoint.
            while (_EndpointStatus == LDAPEndpointStatus.Enabled && _Listener != null)
            {
                try
                {
                    var client = _Listener.AcceptTcpClient();
                    _MessageService.Log(string.Format(LDAPEngineResources.ClientConnectedLogMessage, client.Client.RemoteEndPoint), "LDAP Engine");

                    var factoryInformation = new LDAPConnectionFactoryInformation(client, this, _AdapterEngine, _ChangeLogEngine, _HandlerFactoryRepository, _CurrentSearchRequests, _MessageService, _Branding);

                    var connection = _ConnectionFactory.CreateComponent(factoryInformation);
                    // The connection starts on its own thread-pool thread before it is added to
                    // the list, so the accept loop is not held up by the client.
                    ThreadPool.QueueUserWorkItem(connection.Start);

                    _CurrentConnections.Add(connection);
                }
                catch (SocketException)
                {
                    // Caused when the endpoint is stopped
                }
                catch (Exception ex)
                {
                    _MessageService.LogError(string.Format(LDAPEngineResources.EndpointFailureLogMessage, ex), "LDAP Engine");
                    // Any error other than a socket error disables the endpoint, which also ends
                    // this loop.
                    DisableEndpoint();
                }
            }
        }

        public void Notify(ILDAPCleanup message)
        {
            // A snapshot is taken first, so entries can be removed from the shared list while the
            // snapshot is walked.
            var connectionsToClose = _CurrentConnections
                .Where(connection => !connection.IsConnectionAvailable)
                .ToArray();

            foreach (var conn in connectionsToClose)
            {
                try
                {
                    // Removal comes before Dispose, so a connection whose Dispose throws is still
                    // dropped from the list and only logged.
                    _CurrentConnections.Remove(conn);
                    conn.Dispose();
                }
                catch (Exception ex)
                {
                    _MessageService.LogError(string.Format(LDAPEngineResources.ClientCleanupFailureLogMessage, ex), "LDAP Engine");
                }
            }

            var now = DateTime.UtcNow;
            // The snapshot lets entries be removed during the walk. For example, with a last
            // access 45 seconds ago, the first flag is true and the second false, so the search is
            // only marked inactive. With a last access three hours ago, both flags are true and
            // the search is removed.
            _CurrentSearchRequests.ToArray().Visit(search =>
            {
                var isActive = (now - search.Value.LastAccess) > PagedSearchActiveTimeout;
                var isExpired = (now - search.Value.LastAccess) > PagedSearchLifetimeTimeout;

                // A timeout event is sent on the pass that marks the search inactive, not on every
                // pass.
                if (isActive && search.Value.Active)
                {
                    search.Value.Active = false;
                    _MessageService.NotifyRegisteredSinksOfMessage(new PagedSearchTimeoutEvent(_Branding, search.Value.InitalRequest, search.Value.Reports));
                }

                if (isActive && isExpired)
                {
                    _CurrentSearchRequests.Remove(search.Key);
                }
            });
        }
        #endregion
    }
}
