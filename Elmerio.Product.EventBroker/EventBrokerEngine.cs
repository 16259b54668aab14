/*
 * Builds the event broker's collector service and hosts it over WCF, tying the other engines to
 * one remote entry point. Initialize parses the security hierarchy into an authorization
 * structure, reads role authorizations from the plug-in configuration, and composes the collector
 * chain. Calls pass from the host object through the principal decorator and the security
 * decorator to the base collector, which delegates to per-engine collectors. Start opens a
 * ServiceHost over the object Initialize built, so Initialize must run first. Stop closes that
 * host if Start created it.
 */
using System;
using System.Security.Principal;
using System.ServiceModel;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Extension;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The ELMERIO Event Management Engine Plug-In.
    /// </summary>
    public class EventBrokerEngine : IElmerioEnginePlugIn
    {
        /// <summary>
        /// Appears in the startup error message only when WindowsIdentity.GetCurrent yields null,
        /// so the message still names an account.
        /// </summary>
        private const string DefaultUserName = @"DOMAIN\user";
        /// <summary>
        /// Thrown by Initialize when the plug-in configuration document has no root element.
        /// </summary>
        private const string MissingAuthorizationRoleDocumentExceptionMessage = "Missing authorization role document";

        /// <summary>
        /// Ten minutes, handed to the remoting message collector coordinator as its expiry span.
        /// </summary>
        private static readonly TimeSpan RemotingNotificationCollectorExpiryTimeSpan = new TimeSpan(0, 10, 0);
        /// <summary>
        /// One minute, the interval of the recurring timing the coordinator is scheduled with.
        /// </summary>
        private static readonly TimeSpan RemotingNotificationCollectorSchedulingTimeSpan = new TimeSpan(0, 1, 0);
        /// <summary>
        /// Used with XElement.Element, so it matches a direct child element name of the
        /// configuration root and is not evaluated as an XPath expression.
        /// </summary>
        private static readonly XName EventEngineConfigurationAuthorizationXPath = "roleAuthorizations";
        /// <summary>
        /// The injected engines are kept only so Initialize can wrap each one in its matching
        /// engine collector.
        /// </summary>
        private readonly IAgentEngine _AgentEngine;
        private readonly IAlertEngine _AlertEngine;
        private readonly IConfigurationEngine _ConfigurationEngine;
        private readonly IGroupEngine _GroupEngine;
        private readonly ILicensingEngine _LicensingEngine;
        private readonly ILoggingEngine _LoggingEngine;
        /// <summary>
        /// Shared with the coordinator, along with the scheduler below, when Initialize builds the
        /// remoting collector.
        /// </summary>
        private readonly IAsyncNotificationMessageService _MessageService;
        private readonly IOperationEngine _OperationEngine;
        private readonly IScheduleCollection _Scheduler;
        
        /// <summary>
        /// Created in Initialize and shared by reference with the principal decorator, which builds
        /// every principal scope from it.
        /// </summary>
        private IAuthorizationStructure _AuthStructure;
        /// <summary>
        /// Outermost collector, set by Initialize and served by the ServiceHost that Start creates.
        /// </summary>
        private IEventServiceCollector _NotificationCollector;
        /// <summary>
        /// Stays null until Start runs; Stop relies on that to skip closing a host that was never
        /// created.
        /// </summary>
        private ServiceHost _NotificationCollectorServiceHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventBrokerEngine"/> class.
        /// </summary>
        /// <param name="loggingEngine">The logging engine.</param>
        /// <param name="configurationEngine">The configuration engine.</param>
        /// <param name="operationEngine">The operation engine.</param>
        /// <param name="agentEngine">The agent engine.</param>
        /// <param name="groupEngine">The group engine.</param>
        /// <param name="licensingEngine">The licensing engine.</param>
        /// <param name="alertEngine">The alert engine.</param>
        /// <param name="scheduler">The scheduler.</param>
        /// <param name="messageService">The message service.</param>
        public EventBrokerEngine(
            ILoggingEngine loggingEngine,
            IConfigurationEngine configurationEngine,
            IOperationEngine operationEngine,
            IAgentEngine agentEngine,
            IGroupEngine groupEngine,
            ILicensingEngine licensingEngine,
            IAlertEngine alertEngine,
            IScheduleCollection scheduler,
            IAsyncNotificationMessageService messageService)
        {
            // These checks make a missing dependency fail at construction instead of later in
            // Initialize or during a remote call.
            if (loggingEngine == null)
            {
                throw new ArgumentNullException("loggingEngine");
            }
            if (configurationEngine == null)
            {
                throw new ArgumentNullException("configurationEngine");
            }
            if (operationEngine == null)
            {
                throw new ArgumentNullException("operationEngine");
            }
            if (agentEngine == null)
            {
                throw new ArgumentNullException("agentEngine");
            }
            if (groupEngine == null)
            {
                throw new ArgumentNullException("groupEngine");
            }
            if (licensingEngine == null)
            {
                throw new ArgumentNullException("licensingEngine");
            }
            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            _LoggingEngine = loggingEngine;
            _AlertEngine = alertEngine;
            _ConfigurationEngine = configurationEngine;
            _OperationEngine = operationEngine;
            _AgentEngine = agentEngine;
            _GroupEngine = groupEngine;
            _LicensingEngine = licensingEngine;
            _Scheduler = scheduler;
            _MessageService = messageService;
        }

        /// <summary>
        /// Releases resources held by the Event Broker Engine
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Initialize this Event Management Engine
        /// </summary>
        public void Initialize()
        {
            // XDocument.Parse throws on malformed XML, so a bad hierarchy string stops Initialize
            // before any collector is built.
            string securityHierarchy = Security.SecurityHierarchy;
            var hierarchyDocument = XDocument.Parse(securityHierarchy);

            // Each Initialize call replaces the previous structure; the hierarchy is loaded first
            // and role authorizations second.
            _AuthStructure = new AuthorizationStructure();
            // The same root element is also handed to the base collector further down.
            var elmerioAuthorization = hierarchyDocument.Root;
            _AuthStructure.LoadStructureFromXml(elmerioAuthorization);

            // Configuration is looked up with the shared singleton key instance for this plug-in.
            XDocument plugInConfiguration = _ConfigurationEngine.RetrieveConfiguration(SingletonBase<EventBrokerPlugInKey, EventBrokerPlugInKey>.Instance);


            XElement eventPlugInConfigurationRoot = plugInConfiguration.Root;
            if (eventPlugInConfigurationRoot == null)
            {
                throw new ElmerioEngineException(MissingAuthorizationRoleDocumentExceptionMessage);
            }
            // Element returns null when no child of that name exists; that null is passed on
            // unchanged to the structure and the base collector.
            XElement authorization = eventPlugInConfigurationRoot.Element(EventEngineConfigurationAuthorizationXPath);

            _AuthStructure.LoadAuthorizationFromXml(authorization);

            // A new Guid is generated for the timing on each Initialize call.
            var recurringTiming = new RecurringTimespanTiming(Guid.NewGuid(), RemotingNotificationCollectorSchedulingTimeSpan);
            IRemotingNotificationMessageCollector coordinatingMessageCollector = new RemotingNotificationMessageCollectorCoordinator(
                _MessageService,
                recurringTiming,
                _Scheduler,
                RemotingNotificationCollectorExpiryTimeSpan);

            // Combines the coordinator, one collector per engine, and both XML elements into the
            // innermost collector.
            IEventServiceCollector baseCollector = new EventServiceCollector(
                coordinatingMessageCollector,
                new OperationEngineCollector(_OperationEngine),
                new AgentEngineCollector(_AgentEngine),
                new LoggingEngineCollector(_LoggingEngine),
                new GroupEngineCollector(_GroupEngine),
                new LicensingEngineCollector(_LicensingEngine),
                new AlertEngineCollector(_AlertEngine),
                elmerioAuthorization,
                authorization);

            // Because the principal decorator wraps this one, every call reaches the security
            // decorator from inside a principal scope.
            IEventServiceCollector securityCollector = new EventServiceCollectorSecurityDecorator(
                baseCollector);

            IEventServiceCollector principalCollector = new EventServiceCollectorElmerioPrincipalDecorator(
                securityCollector,
                _AuthStructure);

            // This host object is the singleton instance that Start passes to ServiceHost.
            _NotificationCollector = new EventServiceCollectorHost(principalCollector);
        }

        /// <summary>
        /// Start the Event Broker Management Plug-In
        /// </summary>
        public void Start()
        {
            // A new ServiceHost is created on each Start, always over the collector built by
            // Initialize.
            _NotificationCollectorServiceHost = new ServiceHost(_NotificationCollector);

            // The handler is attached before Open so it runs while the host is opening.
            _NotificationCollectorServiceHost.Opening += HostOpening;

            try
            {
                _NotificationCollectorServiceHost.Open();
            }
            catch (AddressAccessDeniedException unauthorizedException)
            {
                // The current Windows account name is placed in the message so the startup error
                // names the identity that was denied the address.
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                string username = identity != null ? identity.Name : DefaultUserName;
                string errorMessage = string.Format(ErrorMessages.PermissionDeniedWCFNamespace, username);
                // The WCF exception is kept as the inner exception.
                throw new ElmerioStartupException(errorMessage, unauthorizedException);
            }
        }

        /// <summary>
        /// Adds the error handler to the service behaviors during Opening, while the service
        /// description can still be changed.
        /// </summary>
        private static void HostOpening(object sender, EventArgs e)
        {
            ((ServiceHost)sender).Description.Behaviors.Add(new ElmerioErrorHandler());
        }

        /// <summary>
        /// Stop the Event Management Plug-In
        /// </summary>
        public void Stop()
        {
            // Calling Stop before Start, or after a failed Start, finds no host and does nothing.
            if (_NotificationCollectorServiceHost != null)
            {
                _NotificationCollectorServiceHost.Close();
            }
        }
    }
}
