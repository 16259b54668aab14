/*
 * Runs one operation list the way the engine does. It wraps a check and its operations in list
 * XML, builds list information and an operation tree through the engine's factories, and executes
 * the list with StandardOperationListExecutor. ListId, StoredValues and Agents last for the life
 * of the instance, so repeated Run calls share stored values and agents. Faults and Finished are
 * recreated at the start of each Run. Executor events fill Faults, Finished and Succeeded, and
 * OnFault lets the caller act at each fault while the list is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using ZenmeDor;

namespace Security.Tests.EventBrokerPlugIns
{
    /// <summary>
    /// Runs one operation list the way the operation engine's executor sink does: list XML → operation list
    /// information → StandardOperationListExecutor with the plug-in generators that scan the dlls beside the tests.
    /// </summary>
    internal sealed class OperationListRun
    {
        /// <summary>
        /// Lazy and static, so each application domain builds the generators once, on first use,
        /// and every instance shares them.
        /// </summary>
        private static readonly Lazy<OperationPlugInGenerator> Operations = new Lazy<OperationPlugInGenerator>(() => new OperationPlugInGenerator());

        private static readonly Lazy<CheckOperationPlugInGenerator> CheckOperations = new Lazy<CheckOperationPlugInGenerator>(() => new CheckOperationPlugInGenerator());

        /// <summary>
        /// One id per instance names the list element; ListRunner also groups its stored values
        /// under it, so reruns on the same instance read and write the same keys.
        /// </summary>
        public readonly Guid ListId = Guid.NewGuid();

        public readonly StoredValueCollection StoredValues = new StoredValueCollection();

        /// <summary>
        /// Filled by the caller before Run; AgentRepository reads this same dictionary, so every
        /// agent added here can be resolved by id.
        /// </summary>
        public readonly Dictionary<Guid, IAgent> Agents = new Dictionary<Guid, IAgent>();

        public List<IOperationListFaultedEventArgs> Faults { get; private set; }

        public bool Succeeded { get; private set; }

        /// <summary>
        /// The ids of the operations that finished in the last run, the check's included.
        /// </summary>
        public List<Guid> Finished { get; private set; }

        /// <summary>
        /// Called at each fault of the run, after it is added to <see cref="Faults"/>.
        /// </summary>
        public Action OnFault { get; set; }

        /// <summary>
        /// Each call gets a fresh id and a plug-in name prefixed with Elmerio.EventBroker.PlugIn.
        /// Retries have no wait between them, and the failure action is Stop.
        /// </summary>
        public static XElement Operation(string plugIn, XElement extended, Guid? agentId = null, int retries = 0, string success = "RunChild", params XElement[] children)
        {
            return new XElement("Operation", new XAttribute("id", Guid.NewGuid()), new XAttribute("plugIn", "Elmerio.EventBroker.PlugIn." + plugIn),
                new XElement("Extended", extended),
                new XElement("Agents", agentId.HasValue ? new XElement("Agent", new XAttribute("key", "Agent"), new XAttribute("id", agentId.Value)) : null),
                new XElement("Failure", new XAttribute("retryCount", retries), new XAttribute("retryWaitPeriod", "00:00:00"), new XAttribute("successAction", success), new XAttribute("failureAction", "Stop")),
                new XElement("Operations", children));
        }

        public static XElement Check(string plugIn, XElement extended, Guid? agentId = null, int retries = 0)
        {
            // Built as an ordinary operation and then renamed, so the check keeps the RunChild
            // success action and Stop on failure.
            var check = Operation(plugIn, extended, agentId, retries);
            check.Name = "CheckOperation";
            return check;
        }

        public void Run(XElement check, params XElement[] operations)
        {
            // The check sits directly under the list element, ahead of the Operations wrapper that
            // holds the top-level operations.
            var listElement = new XElement("OperationList", new XAttribute("id", ListId), new XAttribute("name", "list"), check, new XElement("Operations", operations));
            var list = new OperationListInformationFactory().CreateComponent(listElement);
            // The operation tree is built from the same element in a second step and assigned over
            // list.Operations.
            list.Operations = new OperationConfigurationTreeFactory(new OperationConfigurationInformationFactory()).CreateComponent(new OperationInformation(list.Id, listElement));
            // Reset for each run, so results from an earlier Run on this instance are not mixed
            // in.
            Faults = new List<IOperationListFaultedEventArgs>();
            Finished = new List<Guid>();
            using (var executor = new StandardOperationListExecutor(new NotificationMessageService(), list, Operations.Value, CheckOperations.Value, new DebugLogWriter(), new AgentRepository(Agents), StoredValues))
            {
                executor.OnFaulted += (sender, e) =>
                {
                    // The fault is added before OnFault runs, so ListRunner's handler sees a count
                    // of 1 at the first fault and opens the host then.
                    Faults.Add(e);
                    OnFault?.Invoke();
                };
                executor.OnChanged += (sender, e) =>
                {
                    // Only changes that reach Finished are recorded; the check's id is included.
                    if (e.OperationStatus.State == OperationState.Finished)
                    {
                        Finished.Add(e.OperationId);
                    }
                };
                executor.OnFinished += (sender, e) => Succeeded = e.Succeeded;
                executor.Execute();
            }
        }

        /// <summary>
        /// The agents the list's operations name, by id, as the agent engine's repository hands them out.
        /// </summary>
        private sealed class AgentRepository : IAgentRepository
        {
            private readonly Dictionary<Guid, IAgent> _Agents;

            public AgentRepository(Dictionary<Guid, IAgent> agents)
            {
                _Agents = agents;
            }

            public TAgent GetAgent<TAgent>(Guid agentId) where TAgent : class, IAgent
            {
                // Throws KeyNotFoundException for an id never added, and InvalidCastException when
                // the stored agent is not a TAgent.
                return (TAgent)_Agents[agentId];
            }
        }
    }
}
