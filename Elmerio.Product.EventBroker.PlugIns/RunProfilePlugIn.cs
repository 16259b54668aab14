namespace Elmerio.Product.EventBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Elmerio EventBroker run profile PlugIn
    /// </summary>
    public class RunProfilePlugIn : IOperation, IDisposable
    {
        /// <summary>
        /// The FIM agent
        /// </summary>
        private readonly IFIMAgent _FIMAgent;

        /// <summary>
        /// The agent identifier
        /// </summary>
        private readonly Guid _AgentId;

        /// <summary>
        /// The management agent identifier
        /// </summary>
        /// <remarks>FIM Management agent</remarks>
        private readonly Guid _ManagementAgentId;

        /// <summary>
        /// The run profile identifier
        /// </summary>
        /// <remarks>FIM Management agent run profile</remarks>
        private readonly Guid _RunProfileId;

        /// <summary>
        /// Collection of stored values
        /// </summary>
        /// <remarks>Output from an operation</remarks>
        private readonly IStoredValueCollection _StoredValuesCollection;

        /// <summary>
        /// Initialises a new instance of the RunProfilePlugIn class.
        /// </summary>
        /// <param name="fimAgent">The FIM agent.</param>
        /// <param name="agentId">The agent identifier.</param>
        /// <param name="managementAgentId">The management agent identifier.</param>
        /// <param name="runProfileId">The run profile identifier.</param>
        /// <param name="storedValuesCollection">The stored values collection.</param>
        public RunProfilePlugIn(IFIMAgent fimAgent, Guid agentId, Guid managementAgentId, Guid runProfileId, IStoredValueCollection storedValuesCollection)
        {
            // Only the agent is checked for null here, so a null agent fails at construction
            // rather than on the first Execute call.
            if (fimAgent == null)
            {
                throw new ArgumentNullException("fimAgent");
            }

            // An empty management agent id is rejected here, so a configuration that omits or
            // zeroes the connector id fails when the operation is built.
            if (managementAgentId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("managementAgentId");
            }

            // The run profile id gets the same empty check, so both ids that select what to run
            // are always non-empty once construction succeeds.
            if (runProfileId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("runProfileId");
            }

            // The agent id and the stored value collection are not validated and are stored as
            // given.
            this._FIMAgent = fimAgent;
            this._AgentId = agentId;
            this._ManagementAgentId = managementAgentId;
            this._RunProfileId = runProfileId;
            this._StoredValuesCollection = storedValuesCollection;
        }

        /// <summary>
        /// Execute the operation
        /// </summary>
        public void Execute()
        {
            // The stored values go first and are handed to the agent with the three ids, so any
            // output from the run lands in the collection supplied by the factory.
            this._FIMAgent.ExecuteRunProfile(
                this._StoredValuesCollection,
                this._AgentId,
                this._ManagementAgentId,
                this._RunProfileId);
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
        }
        #endregion IDisposable Members
    }
}
