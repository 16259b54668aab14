namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Marks a controller as a plug-in editor of a module of the studio.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ElmerioPluginControllerAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioPluginControllerAttribute"/> class.
        /// </summary>
        /// <param name="moduleName">The module the controller belongs to.</param>
        public ElmerioPluginControllerAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        /// <summary>
        /// Gets the module the controller belongs to.
        /// </summary>
        public string ModuleName { get; private set; }
    }

    /// <summary>
    /// The Identity Broker module of the studio.
    /// </summary>
    public static class IdentityBrokerModuleInformation
    {
        /// <summary>
        /// The name of the module.
        /// </summary>
        public const string ModuleName = "IdentityBroker";
    }

    /// <summary>
    /// The agent types a database connector reads through.
    /// </summary>
    public static class DatabaseAgentAttributes
    {
        /// <summary>
        /// The agent factories whose agents a direct (database) connector supports: SQL Server, Oracle and OLE DB.
        /// </summary>
        public static readonly string[] DirectConnectorSupportedAgentFactories =
        {
            "Elmerio.Agent.SqlServerDatabase",
            "Elmerio.Agent.OracleDb",
            "Elmerio.Agent.OleDb"
        };
    }

    /// <summary>
    /// Turns the text of an identifier search term into the term.
    /// </summary>
    public interface IIdentifierEntitySearchInformationFactory : ZenmeDor.IPlugInFactory<IIdentifierEntitySearchInformation, string>
    {
    }
}

namespace ZenmeDor.Api
{
    /// <summary>
    /// How the clients of a gateway authenticate.
    /// </summary>
    public enum ElmerioAuthenticationType
    {
        /// <summary>No authentication.</summary>
        None,

        /// <summary>Tokens of a federation service (tenant and audience).</summary>
        ADFS
    }
}

namespace Elmerio.IdentityBroker.Connector
{
    /// <summary>
    /// How a PowerShell connector finds changes.
    /// </summary>
    public enum PowerShellConnectorPollingType
    {
        /// <summary>Only when asked (no polling scripts).</summary>
        OnDemand,

        /// <summary>A script reads the keys of changed entities, another reads those entities.</summary>
        GetEntities,

        /// <summary>A script reads the changed entities.</summary>
        EntityChanges
    }
}
