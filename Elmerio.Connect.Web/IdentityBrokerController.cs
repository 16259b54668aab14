namespace Elmerio.Connect.Web
{
    using Elmerio.Connect.Web.Client;
    using ZenmeDor.Web;
    using Elmerio.IdentityBroker.Client;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents a base controller within the Identity Broker ecosytem.
    /// </summary>
    public abstract class IdentityBrokerController : ElmerioController
    {
        /// <summary>
        /// Provides a static value that represents the XML file type.
        /// </summary>
        protected const string XmlFileType = "application/XML";

        /// <summary>
        /// Provides a static value for the elmerio XML content disposition template (i.e. the 'ElmerioXmlAttachmentTemplate')
        /// string field that represents the template specifying the elmerio XML download file name (i.e.
        /// 'attachment;filename={0}.xml').
        /// </summary>
        public const string ElmerioXmlAttachmentTemplate = "attachment;filename={0}.xml";

        /// <summary>
        /// This method runs as part of the Model-View-Controller life cycle immediately after dependency injection is complete.
        /// </summary>
        [System.Web.Mvc.NonAction]
        public override void Initialize()
        {
            // Keeps the base controller's start-up work; derived controllers that override this
            // should still reach the base call.
            base.Initialize();
        }

        /// <summary>
        /// Provides the unique identity service client for the current session and the request.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when the method was not invoked within the context of a page request.
        /// </exception>
        /// <exception cref="System.TypeInitializationException">
        /// Thrown when the service proxy is not registered or could not be initialized.
        /// </exception>
        [System.Obsolete("Use Web API clients instead.")]
        public IIdentityServiceClient ServiceClient
        {
            get
            {
                // Each read goes through the base controller, which scopes the client to the
                // current session and request, so outside a page request it throws.
                return base.GetClient<IIdentityServiceClient>();
            }
        }

        /// <summary>
        /// Provides access to the adapter client.
        /// </summary>
        public IAdapterClient AdapterClient
        {
            get
            {
                // Each read builds a new profiled client over a new adapter client, so callers
                // that need one client for several calls should keep the returned instance.
                return new ProfiledAdapterClient(new AdapterClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the adapter group client.
        /// </summary>
        public IAdapterGroupClient AdapterGroupClient
        {
            get
            {
                // A new profiled wrapper and a new inner client are built on every read, both
                // aimed at ApiAddress.
                return new ProfiledAdapterGroupClient(new AdapterGroupClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the adapter staristics client.
        /// </summary>
        public IAdapterStatisticsClient AdapterStatisticsClient
        {
            get
            {
                // Built fresh on every read; repeated reads within one action create separate
                // client objects.
                return new ProfiledAdapterStatisticsClient(new AdapterStatisticsClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides acess to the agent client.
        /// </summary>
        public IAgentClient AgentClient
        {
            get
            {
                // Returns a new agent client wrapped for profiling each time, bound to the API
                // address current at the time of the call.
                return new ProfiledAgentClient(new AgentClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provide access to the change tracking client.
        /// </summary>
        public IChangeTrackingClient ChangeTrackingClient
        {
            get
            {
                // Built fresh on every read against ApiAddress, like the other Web API clients
                // here.
                return new ProfiledChangeTrackingClient(new ChangeTrackingClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the connector client.
        /// </summary>
        public IConnectorClient ConnectorClient
        {
            get
            {
                // Each read yields a separate profiled connector client instance.
                return new ProfiledConnectorClient(new ConnectorClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provieds access to the connector group client.
        /// </summary>
        public IConnectorGroupClient ConnectorGroupClient
        {
            get
            {
                // Built fresh on every read; store the result when making several calls.
                return new ProfiledConnectorGroupClient(new ConnectorGroupClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the connnector statistics client.
        /// </summary>
        public IConnectorStatisticsClient ConnectorStatisticsClient
        {
            get
            {
                // Each read creates a new statistics client wrapped for profiling.
                return new ProfiledConnectorStatisticsClient(new ConnectorStatisticsClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the entity mangement client.
        /// </summary>
        public IEntityClient EntityClient
        {
            get
            {
                // Each read creates a new profiled entity client over ApiAddress.
                return new ProfiledEntityClient(new EntityClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the gateway client.
        /// </summary>
        public IGatewayClient GatewayClient
        {
            get
            {
                // Built fresh on every read, like the other clients in this class.
                return new ProfiledGatewayClient(new GatewayClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides acess to the Identity Broker service.
        /// </summary>
        public IServiceClient IdentityBrokerClient
        {
            get
            {
                // Not the same as the obsolete ServiceClient property: this one is built per read
                // from ApiAddress and is not obtained through GetClient.
                return new ProfiledServiceClient(new ServiceClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides acess to the LDAP services.
        /// </summary>
        public ILDAPClient LDAPClient
        {
            get
            {
                // Each read creates a new profiled LDAP client.
                return new ProfiledLDAPClient(new LDAPClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the alert client.
        /// </summary>
        public IAlertClient AlertClient
        {
            get
            {
                return new ProfiledAlertClient(new AlertClient(ApiAddress));
            }
        }

        /// <summary>
        /// Provides access to the Security Management client.
        /// </summary>
        public ISecurityClient SecurityClient
        {
            get
            {
                // Each read creates a new profiled security client over ApiAddress.
                return new ProfiledSecurityClient(new SecurityClient(ApiAddress));
            }
        }
    }
}
