namespace Elmerio.Connect.Web
{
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
}
