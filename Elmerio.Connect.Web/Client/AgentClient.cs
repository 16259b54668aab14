/*
 * Manages agents through the Identity Broker API "Agent" area. Each public method builds a
 * dictionary of named arguments and hands it with the operation name to ApiClientBase.InvokeAsync,
 * which posts it as a JSON body and reads the answer. FTP, SQL, Oracle and OLE agents each have
 * their own information type and their own Get, Add and Update operations. Test, DeleteAgent,
 * GetAgent and GetAllAgents take only an id or nothing. Add operations return a Guid read from the
 * answer body, and update operations send the id and the information object side by side. Every
 * operation also has a token-free overload that forwards CancellationToken.None.
 */
namespace Elmerio.Connect.Web.Client
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using ZenmeDor;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Agent" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Agent/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class AgentClient : ApiClientBase, IAgentClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public AgentClient(string baseUrl)
            : base(baseUrl, "Agent")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.FtpAgentApiInformation> GetFtpAgentAsync(System.Guid agentId)
        {
            // This forwards with CancellationToken.None, so this overload can't be cancelled by
            // the caller.
            return GetFtpAgentAsync(agentId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.FtpAgentApiInformation> GetFtpAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken)
        {
            // The typed agent reads use the key "agentId", whereas Test and DeleteAgent use "id".
            // The key must match the name the server reads, so the two forms aren't
            // interchangeable.
            return InvokeAsync<Elmerio.Product.IdentityBroker.FtpAgentApiInformation>("GetFtpAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddFtpAgentAsync(Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return AddFtpAgentAsync(agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddFtpAgentAsync(Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The Guid is parsed from the JSON answer, for example a quoted Guid string. An empty
            // or whitespace answer yields default(Guid) instead of raising, and text that isn't a
            // Guid raises ApiException.
            return InvokeAsync<System.Guid>("AddFtpAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateFtpAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return UpdateFtpAgentAsync(agentId, agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateFtpAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.FtpAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Example body: {"agentId":"<guid>","agentInformation":{...}}. The id travels as its
            // own property beside the information object, not inside it.
            return InvokeAsync("UpdateFtpAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId }, { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SqlAgentApiInformation> GetSqlAgentAsync(System.Guid agentId)
        {
            // This forwards with CancellationToken.None.
            return GetSqlAgentAsync(agentId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.SqlAgentApiInformation> GetSqlAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken)
        {
            // The request matches GetFtpAgentAsync; the answer is read as SqlAgentApiInformation
            // instead.
            return InvokeAsync<Elmerio.Product.IdentityBroker.SqlAgentApiInformation>("GetSqlAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddSqlAgentAsync(Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return AddSqlAgentAsync(agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddSqlAgentAsync(Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The information object is written property by property by the shared settings,
            // because the resolver ignores ISerializable. A null argument is sent as JSON null.
            return InvokeAsync<System.Guid>("AddSqlAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateSqlAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return UpdateSqlAgentAsync(agentId, agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateSqlAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.SqlAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The two-key body is the same as for UpdateFtpAgent; a 2xx answer completes the task
            // without its body being read.
            return InvokeAsync("UpdateSqlAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId }, { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OracleAgentApiInformation> GetOracleAgentAsync(System.Guid agentId)
        {
            // This forwards with CancellationToken.None.
            return GetOracleAgentAsync(agentId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OracleAgentApiInformation> GetOracleAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken)
        {
            // The Oracle read differs from the FTP and SQL reads only in operation name and result
            // type; a 2xx answer with an empty body yields null.
            return InvokeAsync<Elmerio.Product.IdentityBroker.OracleAgentApiInformation>("GetOracleAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddOracleAgentAsync(Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return AddOracleAgentAsync(agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddOracleAgentAsync(Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The returned Guid comes straight from the answer body; nothing on the client derives
            // or checks it.
            return InvokeAsync<System.Guid>("AddOracleAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateOracleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return UpdateOracleAgentAsync(agentId, agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateOracleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OracleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // A non-2xx answer raises ApiException with the status, body text and merged headers,
            // so the caller can tell a rejected update from a transport failure.
            return InvokeAsync("UpdateOracleAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId }, { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OleAgentApiInformation> GetOleAgentAsync(System.Guid agentId)
        {
            // This forwards with CancellationToken.None.
            return GetOleAgentAsync(agentId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.OleAgentApiInformation> GetOleAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken)
        {
            // The OLE read posts {"agentId":"<guid>"} to {baseUrl}/api/Agent/GetOleAgent.
            return InvokeAsync<Elmerio.Product.IdentityBroker.OleAgentApiInformation>("GetOleAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddOleAgentAsync(Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return AddOleAgentAsync(agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddOleAgentAsync(Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The OLE add follows the same pattern as the other add operations, with
            // OleAgentApiInformation under "agentInformation".
            return InvokeAsync<System.Guid>("AddOleAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateOleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation)
        {
            // This forwards with CancellationToken.None.
            return UpdateOleAgentAsync(agentId, agentInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateOleAgentAsync(System.Guid agentId, Elmerio.Product.IdentityBroker.OleAgentApiInformation agentInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The OLE update follows the same two-key body as the other update operations.
            return InvokeAsync("UpdateOleAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId }, { "agentInformation", agentInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task TestAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return TestAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task TestAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The body is just {"id":...}, and any 2xx answer completes the task. Another status
            // raises ApiException, whose body text is the only detail the client keeps.
            return InvokeAsync("Test", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteAgentAsync(System.Guid id)
        {
            // This forwards with CancellationToken.None.
            return DeleteAgentAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteAgentAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The delete has the same shape as Test. It takes any agent id, not one kind, and the
            // body of a successful answer is discarded.
            return InvokeAsync("DeleteAgent", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicAgentInformation> GetAgentAsync(System.Guid agentId)
        {
            // This forwards with CancellationToken.None.
            return GetAgentAsync(agentId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.BasicAgentInformation> GetAgentAsync(System.Guid agentId, System.Threading.CancellationToken cancellationToken)
        {
            // GetAgent returns BasicAgentInformation whatever the agent's kind, unlike the typed
            // Get methods above. Note its key is "agentId", not "id".
            return InvokeAsync<Elmerio.Product.IdentityBroker.BasicAgentInformation>("GetAgent", new System.Collections.Generic.Dictionary<string, object> { { "agentId", agentId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicAgentInformation>> GetAllAgentsAsync()
        {
            // This forwards with CancellationToken.None.
            return GetAllAgentsAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.BasicAgentInformation>> GetAllAgentsAsync(System.Threading.CancellationToken cancellationToken)
        {
            // The empty dictionary is sent as {}. An empty answer body yields null, and an empty
            // JSON array yields an empty collection.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.BasicAgentInformation>>("GetAllAgents", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.NameDisplayNamePair>> AgentFactoriesAsync()
        {
            // This forwards with CancellationToken.None.
            return AgentFactoriesAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.NameDisplayNamePair>> AgentFactoriesAsync(System.Threading.CancellationToken cancellationToken)
        {
            // AgentFactories posts {} and reads a collection of NameDisplayNamePair from the
            // answer.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.NameDisplayNamePair>>("AgentFactories", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetAgentFactoryDisplayNameAsync(IEnumerable<string> agentType)
        {
            // This forwards with CancellationToken.None.
            return GetAgentFactoryDisplayNameAsync(agentType, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<string>> GetAgentFactoryDisplayNameAsync(IEnumerable<string> agentType, System.Threading.CancellationToken cancellationToken)
        {
            // The sequence is serialized as a JSON array under "agentType", for example ["a","b"].
            // A deferred query is enumerated at that moment, inside SendAsync, and a null sequence
            // is sent as JSON null.
            return InvokeAsync<ObservableCollection<string>>("GetAgentFactoryDisplayName", new System.Collections.Generic.Dictionary<string, object> { { "agentType", agentType } }, cancellationToken);
        }
    }
}
