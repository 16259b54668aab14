using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    ///     A pending export plug-in for <see cref="OutgoingPendingPlugInFactory" /> that allows to check for waiting outgoing
    ///     exports.
    /// </summary>
    public class OutgoingPendingPlugIn : ICheckOperation, IDisposable
    {
        /// <summary>
        ///     Internal FIM agent.
        /// </summary>
        private readonly IFIMAgent _FIMAgent;

        /// <summary>
        ///     Management agent Id to check for pending exports.
        /// </summary>
        private readonly Guid _ManagementAgentId;

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="fimAgent">FIM service agent.</param>
        /// <param name="managementAgentId">ID of management agent for pending exports.</param>
        public OutgoingPendingPlugIn(IFIMAgent fimAgent, Guid managementAgentId)
        {
            // No null check is made here, so a missing agent only shows up when Check first runs.
            _FIMAgent = fimAgent;
            // The ID is fixed at construction, so one instance always checks the same management
            // agent.
            _ManagementAgentId = managementAgentId;
        }

        /// <summary>
        ///     Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        ///     Perform check operation.
        /// </summary>
        /// <returns>True if an operation has to be performed (i.e. there are waiting exports), else false.</returns>
        public bool Check()
        {
            // Queries the agent on every call with nothing cached, so each scheduler check
            // reflects the current export state, and a true result is what lets an export run
            // start.
            return _FIMAgent.ExportsPendingForManagementAgent(_ManagementAgentId);
        }
    }
}
