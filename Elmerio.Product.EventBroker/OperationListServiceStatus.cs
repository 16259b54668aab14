using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Service operation list status information.
    /// </summary>
    public class OperationListServiceStatus : IOperationListServiceStatus
    {
        #region Properties

        /// <summary>
        /// A value indicating the operation list state.
        /// </summary>
        public OperationListState State { get; private set; }

        /// <summary>
        /// A value indicating the change identifier.
        /// </summary>
        public Guid ChangeId { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListServiceStatus"/> class.
        /// </summary>
        /// <param name="state">The state of the service operation list.</param>
        /// <param name="changeId">The change identifier.</param>
        public OperationListServiceStatus(OperationListState state, Guid changeId)
        {
            // Both values are fixed at construction; a state change needs a new status object
            // carrying a new change identifier.
            State = state;
            ChangeId = changeId;
        }

        #endregion
    }
}
