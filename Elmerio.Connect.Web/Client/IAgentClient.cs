namespace Elmerio.Connect.Web.Client
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using ZenmeDor;
    using System.Collections.ObjectModel;
    using System;

    [GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface IAgentClient
    {
        /// <summary>
        /// Gets an FTP agent.
        /// </summary>
        /// <param name="agentId">The ID of the FTP agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.FtpAgentApiInformation"/> that represents the FTP agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.FtpAgentApiInformation> GetFtpAgentAsync(System.Guid agentId); 
        
        /// <summary>
        /// Gets an FTP agent.
        /// </summary>
        /// <param name="agentId">The ID of the FTP agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.FtpAgentApiInformation"/> that represents the FTP agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.FtpAgentApiInformation> GetFtpAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds an FTP agent.
        /// </summary>
        System.Threading.Tasks.Task<System.Guid> AddFtpAgentAsync(Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task<System.Guid> AddFtpAgentAsync(Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates an FTP agent.
        /// </summary>
        System.Threading.Tasks.Task UpdateFtpAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task UpdateFtpAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a SQL agent.
        /// </summary>
        /// <param name="agentId">The ID of the SQL agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.SqlAgentApiInformation"/> that represents the SQL agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SqlAgentApiInformation> GetSqlAgentAsync(System.Guid agentId); 
        
        /// <summary>
        /// Gets a SQL agent.
        /// </summary>
        /// <param name="agentId">The ID of the SQL agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.SqlAgentApiInformation"/> that represents the SQL agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SqlAgentApiInformation> GetSqlAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds a SQL agent.
        /// </summary>
        System.Threading.Tasks.Task<System.Guid> AddSqlAgentAsync(Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task<System.Guid> AddSqlAgentAsync(Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates a SQL agent.
        /// </summary>
        System.Threading.Tasks.Task UpdateSqlAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task UpdateSqlAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets an Oracle agent.
        /// </summary>
        /// <param name="agentId">The ID of the Oracle agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.OracleAgentApiInformation"/> that represents the Oracle agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OracleAgentApiInformation> GetOracleAgentAsync(System.Guid agentId); 
        
        /// <summary>
        /// Gets an Oracle agent.
        /// </summary>
        /// <param name="agentId">The ID of the Oracle agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.OracleAgentApiInformation"/> that represents the Oracle agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OracleAgentApiInformation> GetOracleAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds an Oracle agent.
        /// </summary>
        System.Threading.Tasks.Task<System.Guid> AddOracleAgentAsync(Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task<System.Guid> AddOracleAgentAsync(Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates an Oracle agent.
        /// </summary>
        System.Threading.Tasks.Task UpdateOracleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task UpdateOracleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets an OLE agent.
        /// </summary>
        /// <param name="agentId">The ID of the OLE agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.OleAgentApiInformation"/> that represents the OLE agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OleAgentApiInformation> GetOleAgentAsync(System.Guid agentId);
        
        /// <summary>
        /// Gets an OLE agent.
        /// </summary>
        /// <param name="agentId">The ID of the OLE agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.OleAgentApiInformation"/> that represents the OLE agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OleAgentApiInformation> GetOleAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds an OLE agent.
        /// </summary>
        System.Threading.Tasks.Task<System.Guid> AddOleAgentAsync(Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task<System.Guid> AddOleAgentAsync(Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates an OLE agent.
        /// </summary>
        System.Threading.Tasks.Task UpdateOleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation); 
        System.Threading.Tasks.Task UpdateOleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Tests an agent.
        /// </summary>
        /// <param name="id">The ID of the agent to test.</param>
        System.Threading.Tasks.Task TestAsync(System.Guid id); 
        System.Threading.Tasks.Task TestAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Deletes an agent.
        /// </summary>
        /// <param name="id">The ID of the agent to delete.</param>
        System.Threading.Tasks.Task DeleteAgentAsync(System.Guid id); 
        System.Threading.Tasks.Task DeleteAgentAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets a basic agent.
        /// </summary>
        /// <param name="agentId">The ID of the agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.BasicAgentInformation"/> that represents the basic agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicAgentInformation> GetAgentAsync(System.Guid agentId); 
        
        /// <summary>
        /// Gets a basic agent.
        /// </summary>
        /// <param name="agentId">The ID of the agent to get.</param>
        /// <returns>An instance of <see cref="Elmerio.Product.IdentityBroker.BasicAgentInformation"/> that represents the basic agent.</returns>
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicAgentInformation> GetAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicAgentInformation>> GetAllAgentsAsync(); 
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicAgentInformation>> GetAllAgentsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Gets a list of agent names and display names supported by this API.
        /// </summary>
        /// <returns>An <see cref="ObservableCollection{T}"/> of agents.</returns>
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.NameDisplayNamePair>> AgentFactoriesAsync(); 
        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.NameDisplayNamePair>> AgentFactoriesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<string>> GetAgentFactoryDisplayNameAsync(IEnumerable<string> agentType); 
        System.Threading.Tasks.Task<ObservableCollection<string>> GetAgentFactoryDisplayNameAsync(IEnumerable<string> agentType, System.Threading.CancellationToken cancellationToken);
    }
}
