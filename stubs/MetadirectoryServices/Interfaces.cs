// Stand-in for the ECMA2 interfaces of Microsoft.MetadirectoryServices (MIM): the calls the MIM Synchronization
// Service makes on an extensible connectivity management agent.
namespace Microsoft.MetadirectoryServices
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Security;

    /// <summary>
    /// Import: open, page through entries, close.
    /// </summary>
    public interface IMAExtensible2CallImport
    {
        /// <summary>
        /// Gets the page size the host uses unless the run profile sets one.
        /// </summary>
        int ImportDefaultPageSize { get; }

        /// <summary>
        /// Gets the largest page size the agent accepts.
        /// </summary>
        int ImportMaxPageSize { get; }

        /// <summary>
        /// Opens an import run.
        /// </summary>
        OpenImportConnectionResults OpenImportConnection(KeyedCollection<string, ConfigParameter> configParameters, Schema types, OpenImportConnectionRunStep importRunStep);

        /// <summary>
        /// Returns the next page of imported entries.
        /// </summary>
        GetImportEntriesResults GetImportEntries(GetImportEntriesRunStep importRunStep);

        /// <summary>
        /// Closes an import run.
        /// </summary>
        CloseImportConnectionResults CloseImportConnection(CloseImportConnectionRunStep importRunStep);
    }

    /// <summary>
    /// Export: open, put batches of changes, close.
    /// </summary>
    public interface IMAExtensible2CallExport
    {
        /// <summary>
        /// Gets the batch size the host uses unless the run profile sets one.
        /// </summary>
        int ExportDefaultPageSize { get; }

        /// <summary>
        /// Gets the largest batch size the agent accepts.
        /// </summary>
        int ExportMaxPageSize { get; }

        /// <summary>
        /// Opens an export run.
        /// </summary>
        void OpenExportConnection(KeyedCollection<string, ConfigParameter> configParameters, Schema types, OpenExportConnectionRunStep exportRunStep);

        /// <summary>
        /// Exports one batch of entry changes.
        /// </summary>
        PutExportEntriesResults PutExportEntries(IList<CSEntryChange> csentries);

        /// <summary>
        /// Closes an export run.
        /// </summary>
        void CloseExportConnection(CloseExportConnectionRunStep exportRunStep);
    }

    /// <summary>
    /// Password management.
    /// </summary>
    public interface IMAExtensible2Password
    {
        /// <summary>
        /// Opens a connection for password calls.
        /// </summary>
        void OpenPasswordConnection(KeyedCollection<string, ConfigParameter> configParameters, Partition partition);

        /// <summary>
        /// Closes the password connection.
        /// </summary>
        void ClosePasswordConnection();

        /// <summary>
        /// Tells whether the password connection is secure.
        /// </summary>
        ConnectionSecurityLevel GetConnectionSecurityLevel();

        /// <summary>
        /// Sets the password of an entry.
        /// </summary>
        void SetPassword(CSEntry csentry, SecureString newPassword, PasswordOptions options);

        /// <summary>
        /// Changes the password of an entry, given the old one.
        /// </summary>
        void ChangePassword(CSEntry csentry, SecureString oldPassword, SecureString newPassword);
    }

    /// <summary>
    /// Schema discovery.
    /// </summary>
    public interface IMAExtensible2GetSchema
    {
        /// <summary>
        /// Returns the object types of the connected directory.
        /// </summary>
        Schema GetSchema(KeyedCollection<string, ConfigParameter> configParameters);
    }

    /// <summary>
    /// Container discovery.
    /// </summary>
    public interface IMAExtensible2GetHierarchy
    {
        /// <summary>
        /// Returns the containers below a container.
        /// </summary>
        IList<HierarchyNode> GetHierarchy(KeyedCollection<string, ConfigParameter> configParameters, HierarchyNode parent);
    }

    /// <summary>
    /// Partition discovery.
    /// </summary>
    public interface IMAExtensible2GetPartitions
    {
        /// <summary>
        /// Returns the partitions of the connected directory.
        /// </summary>
        IList<Partition> GetPartitions(KeyedCollection<string, ConfigParameter> configParameters);
    }

    /// <summary>
    /// Capability discovery.
    /// </summary>
    public interface IMAExtensible2GetCapabilitiesEx
    {
        /// <summary>
        /// Returns what the agent can do.
        /// </summary>
        MACapabilities GetCapabilitiesEx(KeyedCollection<string, ConfigParameter> configParameters);
    }

    /// <summary>
    /// Configuration pages and their validation.
    /// </summary>
    public interface IMAExtensible2GetParameters
    {
        /// <summary>
        /// Returns the parameters of one configuration page.
        /// </summary>
        IList<ConfigParameterDefinition> GetConfigParameters(KeyedCollection<string, ConfigParameter> configParameters, ConfigParameterPage page);

        /// <summary>
        /// Validates the parameters of one configuration page.
        /// </summary>
        ParameterValidationResult ValidateConfigParameters(KeyedCollection<string, ConfigParameter> configParameters, ConfigParameterPage page);
    }
}
