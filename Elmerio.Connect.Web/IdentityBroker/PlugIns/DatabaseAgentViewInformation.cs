namespace Elmerio.Connect.Web
{
    using System;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The agent's own details in a SQL Server agent form, and the form of a stored agent.
    /// </summary>
    public partial class SqlServerAgentViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerAgentViewInformation"/> class (a posted form).
        /// </summary>
        public SqlServerAgentViewInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerAgentViewInformation"/> class from a stored agent:
        /// its details, then <paramref name="populateEdit"/>; without an agent (a new one), <paramref name="populateCreate"/>.
        /// </summary>
        public SqlServerAgentViewInformation(SqlAgentApiInformation agent, Action<SqlServerAgentViewInformation> populateEdit, Action<SqlServerAgentViewInformation> populateCreate)
        {
            AgentDetails = agent.ToAgentDetails(agent == null ? null : agent.Id, agent == null ? null : agent.DisplayName, agent == null ? null : agent.Description);
            EditMode = agent != null;
            (agent != null ? populateEdit : populateCreate)(this);
        }

        /// <summary>
        /// Gets the details every agent has (the same as <see cref="AgentDetails"/>).
        /// </summary>
        public AgentDetailsViewInformation Agent
        {
            get { return AgentDetails; }
        }
    }

    /// <summary>
    /// The agent's own details in an Oracle agent form, and the form of a stored agent.
    /// </summary>
    public partial class OracleDbAgentViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OracleDbAgentViewInformation"/> class (a posted form).
        /// </summary>
        public OracleDbAgentViewInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OracleDbAgentViewInformation"/> class from a stored agent:
        /// its details, then <paramref name="populateEdit"/>; without an agent (a new one), <paramref name="populateCreate"/>.
        /// </summary>
        public OracleDbAgentViewInformation(OracleAgentApiInformation agent, Action<OracleDbAgentViewInformation> populateEdit, Action<OracleDbAgentViewInformation> populateCreate)
        {
            AgentDetails = agent.ToAgentDetails(agent == null ? null : agent.Id, agent == null ? null : agent.DisplayName, agent == null ? null : agent.Description);
            EditMode = agent != null;
            (agent != null ? populateEdit : populateCreate)(this);
        }

        /// <summary>
        /// Gets the details every agent has (the same as <see cref="AgentDetails"/>).
        /// </summary>
        public AgentDetailsViewInformation Agent
        {
            get { return AgentDetails; }
        }
    }

    /// <summary>
    /// The agent's own details in an OLE DB agent form, and the form of a stored agent.
    /// </summary>
    public partial class OleDbAgentViewInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OleDbAgentViewInformation"/> class (a posted form).
        /// </summary>
        public OleDbAgentViewInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OleDbAgentViewInformation"/> class from a stored agent:
        /// its details, then <paramref name="populateEdit"/>; without an agent (a new one), <paramref name="populateCreate"/>.
        /// </summary>
        public OleDbAgentViewInformation(OleAgentApiInformation agent, Action<OleDbAgentViewInformation> populateEdit, Action<OleDbAgentViewInformation> populateCreate)
        {
            AgentDetails = agent.ToAgentDetails(agent == null ? null : agent.Id, agent == null ? null : agent.DisplayName, agent == null ? null : agent.Description);
            EditMode = agent != null;
            (agent != null ? populateEdit : populateCreate)(this);
        }

        /// <summary>
        /// Gets the details every agent has (the same as <see cref="AgentDetails"/>).
        /// </summary>
        public AgentDetailsViewInformation Agent
        {
            get { return AgentDetails; }
        }
    }
}
