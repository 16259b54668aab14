using System;
using System.Collections.Generic;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Operation list status information.
    /// </summary>
    public class OperationListClientStatus : OperationListServiceStatus, IOperationListStatus
    {
        #region Properties

        /// <summary>
        /// A value indicating if the operation list status is enabled.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// A value indicating the operation statuses
        /// </summary>
        public IDictionary<Guid, IOperationStatus> OperationStatuses { get; private set; }

        /// <summary>
        /// A value indicating the timing statuses.
        /// </summary>
        public IDictionary<Guid, ITimingStatus> TimingStatuses { get; private set; }

        /// <summary>
        /// Gets the index of the current operation.
        /// </summary>
        /// <value>The index of the current.</value>
        public int? CurrentStep { get; private set; }

        /// <summary>
        /// Gets the operation number of steps.
        /// </summary>
        /// <value>The number of steps.</value>
        public int? NumberOfSteps { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListClientStatus"/> class.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="state">The state.</param>
        /// <param name="operationStatuses">The operation statuses.</param>
        /// <param name="timingStatuses">The timing statuses.</param>
        /// <param name="changeId">The change identifier.</param>
        /// <param name="currentStep">The current stage.</param>
        /// <param name="numberOfSteps">The operation number of steps.</param>
        public OperationListClientStatus(OperationListState state, Guid changeId, bool enabled, IDictionary<Guid, IOperationStatus> operationStatuses, IDictionary<Guid, ITimingStatus> timingStatuses, int? currentStep, int? numberOfSteps)
            : base(state, changeId)
        {
            // Dictionaries are stored as given, not copied, so later changes by the caller show
            // through this status.
            Enabled = enabled;
            OperationStatuses = operationStatuses;
            TimingStatuses = timingStatuses;
            // Both step values are nullable; null means no step position is known, for example
            // when the list is not running.
            CurrentStep = currentStep;
            NumberOfSteps = numberOfSteps;
        }

        #endregion
    }
}
