namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Security;
    using AppDomainAssemblyLoader = global::ZenmeDor.AppDomainAssemblyLoader;
    using Microsoft.MetadirectoryServices;

    /// <summary>
    /// This is the class which contains all the relevant entry-points and associated underlying
    /// logic in a strongly-typed, object-orientated, compile-time-checked environment.
    /// </summary>
    /// <remarks>
    /// This class should do the minimum amount of interorgation of the underlying arguments
    /// required to then properly marshal the request into a class or series of decoupled
    /// methods and classes written to work in a safe, strongly-typed environment.
    /// </remarks>
    public class ElmerioLdapConnector :
        IMAExtensible2CallImport,
        IMAExtensible2CallExport,
        IMAExtensible2Password,
        IMAExtensible2GetSchema,
        IMAExtensible2GetHierarchy,
        IMAExtensible2GetPartitions,
        IMAExtensible2GetCapabilitiesEx,
        IMAExtensible2GetParameters
    {
        #region Private Constants

        /// <summary>
        /// Defines the default namespace.
        /// </summary>
        private const string DefaultNamespaceName = @"Elmerio.Product.IdentityBroker";

        #endregion

        #region Private Fields

        /// <summary>
        /// Contains the type proxy that acts as a proxy to the underlying strongly-typed methods.
        /// </summary>
        private readonly ElmerioLdapConnectorTypeProxy _TypeProxy;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initialises a new instance of the <b>ElmerioLdapConnector</b> class.
        /// </summary>
        public ElmerioLdapConnector()
        {
            // always configure the app domain assembly loader before allocating (to avoid JIT method loading issues)
            new AppDomainAssemblyLoader(DefaultNamespaceName, Assembly.GetExecutingAssembly());

            // The loader is created and subscribed to AssemblyResolve before the proxy is
            // constructed, so any embedded dependency the proxy type needs can already be resolved
            // from this assembly when the JIT first touches it. The loader instance is not stored;
            // the event subscription alone keeps it alive for the life of the app domain. Every
            // instance of this class subscribes again, so each construction adds one more handler.
            _TypeProxy = new ElmerioLdapConnectorTypeProxy();
        }

        #endregion

        #region IMAExtensible2CallImport Members

        /// <summary>
        /// Inbound sync
        /// </summary>
        /// <param name="configParameters"></param>
        /// <param name="types"></param>
        /// <param name="importRunStep"></param>
        /// <returns></returns>
        public OpenImportConnectionResults OpenImportConnection(KeyedCollection<string, ConfigParameter> configParameters, Schema types, OpenImportConnectionRunStep importRunStep)
        {
            // Every member of this class forwards to the same proxy instance, so any per-run state
            // opened here lives in the proxy and must be reached through this same connector
            // object on later calls.
            return _TypeProxy.OpenImportConnection(configParameters, types, importRunStep);
        }

        /// <summary>
        /// Import the reply
        /// </summary>
        /// <param name="importRunStep"></param>
        /// <returns></returns>
        public GetImportEntriesResults GetImportEntries(GetImportEntriesRunStep importRunStep)
        {
            // This call relies on the import connection having been opened on this same instance;
            // it passes the run step through untouched.
            return _TypeProxy.GetImportEntries(importRunStep);
        }

        /// <summary>
        /// Closes the import connection
        /// </summary>
        /// <param name="importRunStep"></param>
        /// <returns></returns>
        public CloseImportConnectionResults CloseImportConnection(CloseImportConnectionRunStep importRunStep)
        {
            // This method forwards only the run step; any cleanup of the import session is left to
            // the proxy.
            return _TypeProxy.CloseImportConnection(importRunStep);
        }

        /// <summary>
        /// Gets the default page size.
        /// </summary>
        public int ImportDefaultPageSize
        {
            get
            {
                // The page size values are read from the proxy on each access and never cached
                // here, so they reflect whatever the proxy reports at that moment.
                return _TypeProxy.ImportDefaultPageSize;
            }
        }

        /// <summary>
        /// Gets the maximum page size.
        /// </summary>
        public int ImportMaxPageSize
        {
            get
            {
                return _TypeProxy.ImportMaxPageSize;
            }
        }

        #endregion

        #region IMAExtensible2CallExport Members

        /// <summary>
        /// Outbound sync
        /// </summary>
        /// <param name="configParameters"></param>
        /// <param name="types"></param>
        /// <param name="exportRunStep"></param>
        public void OpenExportConnection(KeyedCollection<string, ConfigParameter> configParameters, Schema types, OpenExportConnectionRunStep exportRunStep)
        {
            // Export follows the same open, put, close order as import, with all state held by the
            // shared proxy.
            _TypeProxy.OpenExportConnection(configParameters, types, exportRunStep);
        }

        /// <summary>
        /// Export the object
        /// </summary>
        /// <param name="csentries"></param>
        /// <returns></returns>
        public PutExportEntriesResults PutExportEntries(IList<CSEntryChange> csentries)
        {
            // The batch of changes is passed as given, with no filtering or null checks on this
            // side.
            return _TypeProxy.PutExportEntries(csentries);
        }

        /// <summary>
        /// Closes the export connection
        /// </summary>
        /// <param name="exportRunStep"></param>
        public void CloseExportConnection(CloseExportConnectionRunStep exportRunStep)
        {
            // This forwards only the run step; releasing export resources is the proxy's task.
            _TypeProxy.CloseExportConnection(exportRunStep);
        }

        /// <summary>
        /// Gets the default page size.
        /// </summary>
        public int ExportDefaultPageSize
        {
            get
            {
                return _TypeProxy.ExportDefaultPageSize;
            }
        }

        /// <summary>
        /// Gets the maximum page size.
        /// </summary>
        public int ExportMaxPageSize
        {
            get
            {
                return _TypeProxy.ExportMaxPageSize;
            }
        }

        #endregion

        #region IMAExtensible2Password Members

        /// <summary>
        /// Opens the connection for a password change notification.
        /// </summary>
        /// <param name="configParameters">The configuration parameters.</param>
        /// <param name="partition">The partition.</param>
        public void OpenPasswordConnection(KeyedCollection<string, ConfigParameter> configParameters, Partition partition)
        {
            // This method does no argument checks; null configuration or partition values go
            // straight to the proxy.
            _TypeProxy.OpenPasswordConnection(configParameters, partition);
        }

        /// <summary>
        /// Closes the password connection.
        /// </summary>
        public void ClosePasswordConnection()
        {
            _TypeProxy.ClosePasswordConnection();
        }

        /// <summary>
        /// Gets the security level of the connection.
        /// </summary>
        /// <returns>The connection security level.</returns>
        public ConnectionSecurityLevel GetConnectionSecurityLevel()
        {
            // The security level is taken from the proxy with no changes on this side.
            return _TypeProxy.GetConnectionSecurityLevel();
        }

        /// <summary>
        /// Sets the password of the connector space object.
        /// </summary>
        /// <param name="csentry">The connector space entry.</param>
        /// <param name="newPassword">The secure string that represents the new password.</param>
        /// <param name="options">Options that are used when setting the password.</param>
        public void SetPassword(CSEntry csentry, SecureString newPassword, PasswordOptions options)
        {
            // The secure string is handed on without being read or disposed here, so its lifetime
            // stays with the caller.
            _TypeProxy.SetPassword(csentry, newPassword, options);
        }

        /// <summary>
        /// Changes the password of the connector space object.
        /// </summary>
        /// <param name="csentry">The connector space entry.</param>
        /// <param name="oldPassword">The secure string that represents the old password.</param>
        /// <param name="newPassword">The secure string that represents the new password.</param>
        public void ChangePassword(CSEntry csentry, SecureString oldPassword, SecureString newPassword)
        {
            // Both secure strings are passed through unread, in the order old then new.
            _TypeProxy.ChangePassword(csentry, oldPassword, newPassword);
        }

        #endregion

        #region IMAExtensible2GetSchema Members

        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <param name="configParameters">The configuration parameters.</param>
        /// <returns>The schema of the Management Agent.</returns>
        public Schema GetSchema(KeyedCollection<string, ConfigParameter> configParameters)
        {
            // Schema discovery works from the configuration parameters alone, without any open
            // connection on this class.
            return _TypeProxy.GetSchema(configParameters);
        }

        #endregion

        #region IMAExtensible2GetHierarchy Members

        /// <summary>
        /// Gets the hierarchy.
        /// </summary>
        /// <param name="configParameters">The configuration parameters.</param>
        /// <param name="parent">The hierarchy node that represents the requested parent.</param>
        /// <returns>Returns the list of hierarchy nodes.</returns>
        public IList<HierarchyNode> GetHierarchy(KeyedCollection<string, ConfigParameter> configParameters, HierarchyNode parent)
        {
            // The parent node is passed through as given, including a null value if the caller
            // supplies one.
            return _TypeProxy.GetHierarchy(configParameters, parent);
        }

        #endregion

        #region IMAExtensible2GetPartitions Members

        /// <summary>
        /// Gets the partitions.
        /// </summary>
        /// <param name="configParameters">The configuration parameters.</param>
        /// <returns>Returns the list of partitions.</returns>
        public IList<Partition> GetPartitions(KeyedCollection<string, ConfigParameter> configParameters)
        {
            return _TypeProxy.GetPartitions(configParameters);
        }

        #endregion

        #region IMAExtensible2GetCapabilitiesEx Members

        /// <summary>
        /// Gets the extended capabilities.
        /// </summary>
        /// <param name="configParameters">The configuration parameters.</param>
        /// <returns>The capabilities of the Management Agent.</returns>
        public MACapabilities GetCapabilitiesEx(KeyedCollection<string, ConfigParameter> configParameters)
        {
            // Capabilities are worked out from the same configuration collection used by the other
            // discovery calls.
            return _TypeProxy.GetCapabilitiesEx(configParameters);
        }

        #endregion

        #region IMAExtensible2GetParameters Members

        /// <summary>
        /// Gets the configuration parameters.
        /// </summary>
        /// <param name="configParameters">The configuration parameters.</param>
        /// <param name="page">The page to fulfill.</param>
        /// <returns>The configuration definitions used by the IMA should any be necessary.</returns>
        public IList<ConfigParameterDefinition> GetConfigParameters(KeyedCollection<string, ConfigParameter> configParameters, ConfigParameterPage page)
        {
            // Labels and defaults for these definitions come from the localized
            // ConfigParameterResources strings.
            return _TypeProxy.GetConfigParameters(configParameters, page);
        }

        /// <summary>
        /// Validates the configuration parameters.
        /// </summary>
        /// <param name="configParameters">The configuration parameters for this IMA.</param>
        /// <param name="page">The page with the relevant <b>ConfigParameter</b>.</param>
        /// <returns>The results of the <b>ConfigParameter</b> validation.</returns>
        public ParameterValidationResult ValidateConfigParameters(KeyedCollection<string, ConfigParameter> configParameters, ConfigParameterPage page)
        {
            // Validation errors reported through the result use the localized ConfigError strings.
            return _TypeProxy.ValidateConfigParameters(configParameters, page);
        }

        #endregion
    }
}
