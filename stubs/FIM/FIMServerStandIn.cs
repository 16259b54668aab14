// Stand-in for a Microsoft FIM/MIIS synchronization server reached by FIMAgent over WMI
// (MIIS_ManagementAgent.Execute, MIIS_RunHistory.RunDetails, MIIS_SERVER.ClearRuns) and its SQL database (pending exports).
// It implements the IFIMAgent seam the FIM plug-ins use; all state lives in memory.
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Remoting;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// An in-memory FIM synchronization server behind <see cref="IFIMAgent"/>.
    /// </summary>
    public class FIMServerStandIn : IFIMAgent
    {
        private readonly object _Lock = new object();

        private readonly Dictionary<Guid, string> _ManagementAgentNames = new Dictionary<Guid, string>();

        private readonly Dictionary<Guid, Dictionary<string, Guid>> _RunProfilesByAgent = new Dictionary<Guid, Dictionary<string, Guid>>();

        private readonly Dictionary<Guid, int> _PendingExports = new Dictionary<Guid, int>();

        private readonly List<FIMRun> _Runs = new List<FIMRun>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FIMServerStandIn"/> class.
        /// </summary>
        /// <param name="serverName">The server name.</param>
        /// <param name="successStatuses">The run statuses that count as success.</param>
        public FIMServerStandIn(string serverName, IEnumerable<string> successStatuses)
        {
            if (serverName == null)
            {
                throw new ArgumentNullException("serverName");
            }

            if (successStatuses == null)
            {
                throw new ArgumentNullException("successStatuses");
            }

            ServerName = serverName;
            SuccessStatuses = successStatuses.ToList();
            Username = string.Empty;
            Password = string.Empty;
        }

        /// <summary>
        /// Gets the server name.
        /// </summary>
        public string ServerName { get; private set; }

        /// <summary>
        /// Gets the user name.
        /// </summary>
        public string Username { get; private set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Gets the run statuses that count as success.
        /// </summary>
        public IEnumerable<string> SuccessStatuses { get; private set; }

        /// <summary>
        /// Gets or sets the cached run profiles by management agent id.
        /// </summary>
        public Dictionary<Guid, Dictionary<string, Guid>> RunProfiles { get; set; }

        /// <summary>
        /// Gets or sets the cached management agents by name.
        /// </summary>
        public Dictionary<string, Guid> ManagementAgents { get; set; }

        /// <summary>
        /// Gets the runs the server keeps in its history.
        /// </summary>
        public IList<FIMRun> Runs
        {
            get
            {
                lock (_Lock)
                {
                    return _Runs.ToList();
                }
            }
        }

        /// <summary>
        /// Adds a management agent to the server.
        /// </summary>
        /// <param name="name">The management agent name.</param>
        /// <returns>The management agent id.</returns>
        public Guid AddManagementAgent(string name)
        {
            var id = Guid.NewGuid();
            lock (_Lock)
            {
                _ManagementAgentNames.Add(id, name);
                _RunProfilesByAgent.Add(id, new Dictionary<string, Guid>());
                _PendingExports.Add(id, 0);
            }

            return id;
        }

        /// <summary>
        /// Adds a run profile to a management agent.
        /// </summary>
        /// <param name="managementAgentId">The management agent id.</param>
        /// <param name="name">The run profile name.</param>
        /// <returns>The run profile id.</returns>
        public Guid AddRunProfile(Guid managementAgentId, string name)
        {
            var id = Guid.NewGuid();
            lock (_Lock)
            {
                _RunProfilesByAgent[managementAgentId].Add(name, id);
            }

            return id;
        }

        /// <summary>
        /// Stages export changes in a management agent's connector space.
        /// </summary>
        /// <param name="managementAgentId">The management agent id.</param>
        /// <param name="count">The number of pending exports.</param>
        public void StageExports(Guid managementAgentId, int count)
        {
            lock (_Lock)
            {
                _PendingExports[managementAgentId] = count;
            }
        }

        /// <summary>
        /// Adds a finished run to the history.
        /// </summary>
        /// <param name="run">The run.</param>
        public void AddRun(FIMRun run)
        {
            lock (_Lock)
            {
                _Runs.Add(run);
            }
        }

        /// <summary>
        /// Tests the connection; the in-memory server always answers.
        /// </summary>
        public void TestConnection()
        {
        }

        /// <summary>
        /// Gets the management agents by name.
        /// </summary>
        /// <returns>The management agents.</returns>
        public Dictionary<string, Guid> GetManagementAgents()
        {
            lock (_Lock)
            {
                return _ManagementAgentNames.ToDictionary(pair => pair.Value, pair => pair.Key);
            }
        }

        /// <summary>
        /// Gets the run profiles of a management agent.
        /// </summary>
        /// <param name="managementAgentId">The management agent id.</param>
        /// <returns>The run profiles by name.</returns>
        public Dictionary<string, Guid> GetRunProfileForMA(Guid managementAgentId)
        {
            lock (_Lock)
            {
                return new Dictionary<string, Guid>(_RunProfilesByAgent[managementAgentId]);
            }
        }

        /// <summary>
        /// Tells whether a management agent has exports pending.
        /// </summary>
        /// <param name="managementAgentId">The management agent id.</param>
        /// <returns>True if exports are pending.</returns>
        public bool ExportsPendingForManagementAgent(Guid managementAgentId)
        {
            lock (_Lock)
            {
                int pending;
                if (!_PendingExports.TryGetValue(managementAgentId, out pending))
                {
                    throw new ElmerioConfigurationException(managementAgentId.ToString());
                }

                return pending > 0;
            }
        }

        /// <summary>
        /// Reloads the management agents and run profiles.
        /// </summary>
        public void RefreshAgent()
        {
            UpdateManagementAgents();
            UpdateRunProfiles();
        }

        /// <summary>
        /// Reloads the management agents.
        /// </summary>
        public void UpdateManagementAgents()
        {
            ManagementAgents = GetManagementAgents();
        }

        /// <summary>
        /// Reloads the run profiles of the cached management agents.
        /// </summary>
        public void UpdateRunProfiles()
        {
            RunProfiles = ManagementAgents.Values.ToDictionary(id => id, GetRunProfileForMA);
        }

        /// <summary>
        /// Runs a run profile of a management agent; a run of a profile whose name starts with "Export" sends the
        /// pending exports.
        /// </summary>
        /// <param name="storedValuesCollection">The stored values.</param>
        /// <param name="agentId">The agent id.</param>
        /// <param name="managementAgentId">The management agent id.</param>
        /// <param name="runProfileId">The run profile id.</param>
        public void ExecuteRunProfile(IStoredValueCollection storedValuesCollection, Guid agentId, Guid managementAgentId, Guid runProfileId)
        {
            RefreshAgent();
            Dictionary<string, Guid> profiles;
            if (!RunProfiles.TryGetValue(managementAgentId, out profiles) || !profiles.ContainsValue(runProfileId))
            {
                throw new ElmerioConfigurationException(managementAgentId + " " + runProfileId);
            }

            var runProfileName = profiles.First(pair => pair.Value == runProfileId).Key;
            lock (_Lock)
            {
                if (runProfileName.StartsWith("Export", StringComparison.OrdinalIgnoreCase))
                {
                    _PendingExports[managementAgentId] = 0;
                }

                _Runs.Add(new FIMRun(managementAgentId, runProfileName, DateTime.UtcNow, "success"));
            }

            if (!SuccessStatuses.Contains("success"))
            {
                throw new ServerException(runProfileName);
            }
        }

        /// <summary>
        /// Gets the details of the runs that ended on or before a date.
        /// </summary>
        /// <param name="dateToDeleteFrom">The date.</param>
        /// <returns>The run-histories element.</returns>
        public XElement GetRunHistory(DateTime dateToDeleteFrom)
        {
            lock (_Lock)
            {
                return new XElement("run-histories",
                    _Runs.Where(run => run.EndTime <= dateToDeleteFrom).Select(run =>
                        new XElement("run-history",
                            new XElement("run-details",
                                new XElement("ma-id", run.ManagementAgentId.ToString("B")),
                                new XElement("ma-name", _ManagementAgentNames[run.ManagementAgentId]),
                                new XElement("run-profile-name", run.RunProfileName),
                                new XElement("end-date", run.EndTime.ToString("yyyy-MM-dd HH:mm:ss.fff")),
                                new XElement("result", run.Result)))));
            }
        }

        /// <summary>
        /// Clears the runs that ended on or before a date.
        /// </summary>
        /// <param name="dateToDeleteFrom">The date.</param>
        public void ClearRuns(DateTime dateToDeleteFrom)
        {
            lock (_Lock)
            {
                _Runs.RemoveAll(run => run.EndTime <= dateToDeleteFrom);
            }
        }

        /// <summary>
        /// Releases nothing; the server state stays.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A finished run in the stand-in server's history.
    /// </summary>
    public class FIMRun
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FIMRun"/> class.
        /// </summary>
        public FIMRun(Guid managementAgentId, string runProfileName, DateTime endTime, string result)
        {
            ManagementAgentId = managementAgentId;
            RunProfileName = runProfileName;
            EndTime = endTime;
            Result = result;
        }

        /// <summary>Gets the management agent id.</summary>
        public Guid ManagementAgentId { get; private set; }

        /// <summary>Gets the run profile name.</summary>
        public string RunProfileName { get; private set; }

        /// <summary>Gets the end time (UTC).</summary>
        public DateTime EndTime { get; private set; }

        /// <summary>Gets the result status.</summary>
        public string Result { get; private set; }
    }
}
