namespace Elmerio.Connect.Web.HttpClients
{
    using System;
    using System.Threading.Tasks;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Adds and updates the database agents (SQL Server, Oracle, OLE DB) through the agent API.
    /// </summary>
    public class AgentHttpClient
    {
        private readonly IAgentClient _AgentClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentHttpClient"/> class.
        /// </summary>
        /// <param name="agentClient">The client of the agent API.</param>
        public AgentHttpClient(IAgentClient agentClient)
        {
            if (agentClient == null)
            {
                throw new ArgumentNullException("agentClient");
            }

            _AgentClient = agentClient;
        }

        /// <summary>Adds a SQL Server agent; returns its id.</summary>
        public Task<Guid> CreateAgentAsync(SqlAgentApiInformation agent)
        {
            return _AgentClient.AddSqlAgentAsync(agent);
        }

        /// <summary>Updates a SQL Server agent; returns its id.</summary>
        public async Task<Guid> UpdateAgentAsync(Guid agentId, SqlAgentApiInformation agent)
        {
            await _AgentClient.UpdateSqlAgentAsync(agentId, agent).ConfigureAwait(false);
            return agentId;
        }

        /// <summary>Adds an Oracle agent; returns its id.</summary>
        public Task<Guid> CreateAgentAsync(OracleAgentApiInformation agent)
        {
            return _AgentClient.AddOracleAgentAsync(agent);
        }

        /// <summary>Updates an Oracle agent; returns its id.</summary>
        public async Task<Guid> UpdateAgentAsync(Guid agentId, OracleAgentApiInformation agent)
        {
            await _AgentClient.UpdateOracleAgentAsync(agentId, agent).ConfigureAwait(false);
            return agentId;
        }

        /// <summary>Adds an OLE DB agent; returns its id.</summary>
        public Task<Guid> CreateAgentAsync(OleAgentApiInformation agent)
        {
            return _AgentClient.AddOleAgentAsync(agent);
        }

        /// <summary>Updates an OLE DB agent; returns its id.</summary>
        public async Task<Guid> UpdateAgentAsync(Guid agentId, OleAgentApiInformation agent)
        {
            await _AgentClient.UpdateOleAgentAsync(agentId, agent).ConfigureAwait(false);
            return agentId;
        }
    }

    /// <summary>
    /// Where an agent lives in the agent API: none for a new agent.
    /// </summary>
    public class AgentTransportInformation
    {
        /// <summary>Gets or sets the address of the agent (null for a new agent).</summary>
        public string Location { get; set; }
    }
}
