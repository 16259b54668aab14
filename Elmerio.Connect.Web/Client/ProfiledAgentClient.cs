/*
 * Wraps another IAgentClient so that each of its calls is timed as a named MiniProfiler step. Each
 * method opens a step named after itself on the profiler current at that moment. It then awaits
 * the same method on the wrapped client with the same arguments, and the step closes when that
 * await finishes or throws. Results and exceptions pass back unchanged. The only state is the
 * wrapped client, so the class can stand in wherever an IAgentClient is expected.
 */
using System.Threading;
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using StackExchange.Profiling;
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client {
	/// <summary>
	/// Decorator over IAgentClient: it implements the same interface and forwards to the wrapped
	/// client, so callers cannot tell it apart from the wrapped client except by the profiler
	/// timings it adds.
	/// </summary>
	public class ProfiledAgentClient: IAgentClient {

        /// <summary>
        /// Target of every forwarded call; assigned once in the constructor after the null check,
        /// so it is never null afterwards.
        /// </summary>
        private readonly IAgentClient _DecoratedClient;


        /// <summary>
        /// Read on every call rather than cached in a field, so each step attaches to whichever
        /// profiler is current for the work in progress, not the one current when this client was
        /// built.
        /// </summary>
        private MiniProfiler Profiler {
			get { return MiniProfiler.Current; }
		}

        public ProfiledAgentClient(IAgentClient decoratedClient) {
            // Failing here surfaces a wiring mistake at construction instead of as a
            // NullReferenceException on the first forwarded call.
            if(decoratedClient == null)
                throw new ArgumentNullException("decoratedClient");
            _DecoratedClient = decoratedClient;
        }

		public async Task<FtpAgentApiInformation> GetFtpAgentAsync (System.Guid agentId) {
            // The using block is inside an async method and awaits the inner task, so the step is
            // disposed only after the remote call completes. Returning the inner task without
            // awaiting would close the step almost at once and record a near-zero time.
            using(Profiler.Step("GetFtpAgentAsync")) {
		        // ConfigureAwait(false) lets the continuation, which here is only disposing the
		        // step and returning the value, run without resuming on the captured
		        // synchronization context.
		        return await _DecoratedClient.GetFtpAgentAsync(agentId).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Token overloads use the same step name as their token-free twins, so profiler output
		/// does not show which overload ran. A cancellation surfaces as an exception from the
		/// await, and the using still closes the step.
		/// </summary>
		public async Task<FtpAgentApiInformation> GetFtpAgentAsync (System.Guid agentId, CancellationToken cancellationToken) {
            using(Profiler.Step("GetFtpAgentAsync")) {
		        return await _DecoratedClient.GetFtpAgentAsync(agentId, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// The Guid produced by the wrapped client is returned as is; no identifier is generated or
		/// checked here.
		/// </summary>
		public async Task<System.Guid> AddFtpAgentAsync (FtpAgentApiInformation agentInformation) {
            using(Profiler.Step("AddFtpAgentAsync")) {
		        return await _DecoratedClient.AddFtpAgentAsync(agentInformation).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddFtpAgentAsync (FtpAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("AddFtpAgentAsync")) {
		        return await _DecoratedClient.AddFtpAgentAsync(agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Methods returning a plain Task still await inside the step for the same timing reason,
		/// even though there is no value to pass back.
		/// </summary>
		public async Task UpdateFtpAgentAsync (System.Guid agentId, FtpAgentApiInformation agentInformation) {
            using(Profiler.Step("UpdateFtpAgentAsync")) {
		        await _DecoratedClient.UpdateFtpAgentAsync(agentId, agentInformation).ConfigureAwait(false);
            }
		}

		public async Task UpdateFtpAgentAsync (System.Guid agentId, FtpAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("UpdateFtpAgentAsync")) {
		        await _DecoratedClient.UpdateFtpAgentAsync(agentId, agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Same Get/Add/Update pattern as the FTP group, each in a token and token-free form, for
		/// SQL agent information.
		/// </summary>
		public async Task<SqlAgentApiInformation> GetSqlAgentAsync (System.Guid agentId) {
            using(Profiler.Step("GetSqlAgentAsync")) {
		        return await _DecoratedClient.GetSqlAgentAsync(agentId).ConfigureAwait(false);
            }
		}

		public async Task<SqlAgentApiInformation> GetSqlAgentAsync (System.Guid agentId, CancellationToken cancellationToken) {
            using(Profiler.Step("GetSqlAgentAsync")) {
		        return await _DecoratedClient.GetSqlAgentAsync(agentId, cancellationToken).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddSqlAgentAsync (SqlAgentApiInformation agentInformation) {
            using(Profiler.Step("AddSqlAgentAsync")) {
		        return await _DecoratedClient.AddSqlAgentAsync(agentInformation).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddSqlAgentAsync (SqlAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("AddSqlAgentAsync")) {
		        return await _DecoratedClient.AddSqlAgentAsync(agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		public async Task UpdateSqlAgentAsync (System.Guid agentId, SqlAgentApiInformation agentInformation) {
            using(Profiler.Step("UpdateSqlAgentAsync")) {
		        await _DecoratedClient.UpdateSqlAgentAsync(agentId, agentInformation).ConfigureAwait(false);
            }
		}

		public async Task UpdateSqlAgentAsync (System.Guid agentId, SqlAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("UpdateSqlAgentAsync")) {
		        await _DecoratedClient.UpdateSqlAgentAsync(agentId, agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Same pattern again for Oracle agent information; step names mirror the method names
		/// exactly, so renaming a method without its string splits its timings under a different
		/// label.
		/// </summary>
		public async Task<OracleAgentApiInformation> GetOracleAgentAsync (System.Guid agentId) {
            using(Profiler.Step("GetOracleAgentAsync")) {
		        return await _DecoratedClient.GetOracleAgentAsync(agentId).ConfigureAwait(false);
            }
		}

		public async Task<OracleAgentApiInformation> GetOracleAgentAsync (System.Guid agentId, CancellationToken cancellationToken) {
            using(Profiler.Step("GetOracleAgentAsync")) {
		        return await _DecoratedClient.GetOracleAgentAsync(agentId, cancellationToken).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddOracleAgentAsync (OracleAgentApiInformation agentInformation) {
            using(Profiler.Step("AddOracleAgentAsync")) {
		        return await _DecoratedClient.AddOracleAgentAsync(agentInformation).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddOracleAgentAsync (OracleAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("AddOracleAgentAsync")) {
		        return await _DecoratedClient.AddOracleAgentAsync(agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		public async Task UpdateOracleAgentAsync (System.Guid agentId, OracleAgentApiInformation agentInformation) {
            using(Profiler.Step("UpdateOracleAgentAsync")) {
		        await _DecoratedClient.UpdateOracleAgentAsync(agentId, agentInformation).ConfigureAwait(false);
            }
		}

		public async Task UpdateOracleAgentAsync (System.Guid agentId, OracleAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("UpdateOracleAgentAsync")) {
		        await _DecoratedClient.UpdateOracleAgentAsync(agentId, agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Same pattern for Ole agent information, forwarding arguments in the same order as
		/// received.
		/// </summary>
		public async Task<OleAgentApiInformation> GetOleAgentAsync (System.Guid agentId) {
            using(Profiler.Step("GetOleAgentAsync")) {
		        return await _DecoratedClient.GetOleAgentAsync(agentId).ConfigureAwait(false);
            }
		}

		public async Task<OleAgentApiInformation> GetOleAgentAsync (System.Guid agentId, CancellationToken cancellationToken) {
            using(Profiler.Step("GetOleAgentAsync")) {
		        return await _DecoratedClient.GetOleAgentAsync(agentId, cancellationToken).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddOleAgentAsync (OleAgentApiInformation agentInformation) {
            using(Profiler.Step("AddOleAgentAsync")) {
		        return await _DecoratedClient.AddOleAgentAsync(agentInformation).ConfigureAwait(false);
            }
		}

		public async Task<System.Guid> AddOleAgentAsync (OleAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("AddOleAgentAsync")) {
		        return await _DecoratedClient.AddOleAgentAsync(agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		public async Task UpdateOleAgentAsync (System.Guid agentId, OleAgentApiInformation agentInformation) {
            using(Profiler.Step("UpdateOleAgentAsync")) {
		        await _DecoratedClient.UpdateOleAgentAsync(agentId, agentInformation).ConfigureAwait(false);
            }
		}

		public async Task UpdateOleAgentAsync (System.Guid agentId, OleAgentApiInformation agentInformation, CancellationToken cancellationToken) {
            using(Profiler.Step("UpdateOleAgentAsync")) {
		        await _DecoratedClient.UpdateOleAgentAsync(agentId, agentInformation, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// TestAsync and DeleteAgentAsync take only an id and no agent-type payload; they are timed
		/// under their own names regardless of which kind of agent the id refers to.
		/// </summary>
		public async Task TestAsync (System.Guid id) {
            using(Profiler.Step("TestAsync")) {
		        await _DecoratedClient.TestAsync(id).ConfigureAwait(false);
            }
		}

		public async Task TestAsync (System.Guid id, CancellationToken cancellationToken) {
            using(Profiler.Step("TestAsync")) {
		        await _DecoratedClient.TestAsync(id, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Delete is forwarded once and awaited; no retry or existence check happens here, so any
		/// failure comes straight from the wrapped client.
		/// </summary>
		public async Task DeleteAgentAsync (System.Guid id) {
            using(Profiler.Step("DeleteAgentAsync")) {
		        await _DecoratedClient.DeleteAgentAsync(id).ConfigureAwait(false);
            }
		}

		public async Task DeleteAgentAsync (System.Guid id, CancellationToken cancellationToken) {
            using(Profiler.Step("DeleteAgentAsync")) {
		        await _DecoratedClient.DeleteAgentAsync(id, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Returns the basic information object from the wrapped client unchanged.
		/// </summary>
		public async Task<BasicAgentInformation> GetAgentAsync (System.Guid agentId) {
            using(Profiler.Step("GetAgentAsync")) {
		        return await _DecoratedClient.GetAgentAsync(agentId).ConfigureAwait(false);
            }
		}

		public async Task<BasicAgentInformation> GetAgentAsync (System.Guid agentId, CancellationToken cancellationToken) {
            using(Profiler.Step("GetAgentAsync")) {
		        return await _DecoratedClient.GetAgentAsync(agentId, cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// The collection object returned by the wrapped client is handed back as is; this method
		/// does not copy it. Event handlers a caller attaches therefore see changes made to that
		/// same instance.
		/// </summary>
		public async Task<ObservableCollection<BasicAgentInformation>> GetAllAgentsAsync() {
            using(Profiler.Step("GetAllAgentsAsync")) {
		        return await _DecoratedClient.GetAllAgentsAsync().ConfigureAwait(false);
            }
		}

		public async Task<ObservableCollection<BasicAgentInformation>> GetAllAgentsAsync(CancellationToken cancellationToken) {
            using(Profiler.Step("GetAllAgentsAsync")) {
		        return await _DecoratedClient.GetAllAgentsAsync(cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// Step names are plain literals that duplicate the method names, so the two overloads here
		/// are timed together under one label.
		/// </summary>
		public async Task<ObservableCollection<NameDisplayNamePair>> AgentFactoriesAsync () {
            using(Profiler.Step("AgentFactoriesAsync")) {
		        return await _DecoratedClient.AgentFactoriesAsync().ConfigureAwait(false);
            }
		}

		public async Task<ObservableCollection<NameDisplayNamePair>> AgentFactoriesAsync (CancellationToken cancellationToken) {
            using(Profiler.Step("AgentFactoriesAsync")) {
		        return await _DecoratedClient.AgentFactoriesAsync(cancellationToken).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// The agentType sequence is passed through without being enumerated here, so a lazy
		/// sequence is evaluated only by the wrapped client, inside the timed step.
		/// </summary>
		public async Task<ObservableCollection<string>> GetAgentFactoryDisplayNameAsync (IEnumerable<string> agentType) {
            using(Profiler.Step("GetAgentFactoryDisplayNameAsync")) {
		        return await _DecoratedClient.GetAgentFactoryDisplayNameAsync(agentType).ConfigureAwait(false);
            }
		}

		/// <summary>
		/// The cancellation token reaches the wrapped client untouched. A cancellation raised
		/// inside it ends the await with an exception, and the step is still disposed before the
		/// exception leaves this method.
		/// </summary>
		public async Task<ObservableCollection<string>> GetAgentFactoryDisplayNameAsync (IEnumerable<string> agentType, CancellationToken cancellationToken) {
            using(Profiler.Step("GetAgentFactoryDisplayNameAsync")) {
		        return await _DecoratedClient.GetAgentFactoryDisplayNameAsync(agentType, cancellationToken).ConfigureAwait(false);
            }
		}
    }
}
