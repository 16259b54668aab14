using System;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Information about an operation on the client side.
    /// </summary>
    public class OperationClientStatus
        : IOperationStatus
    {
        #region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public OperationClientStatus(OperationState state, Guid changeId)
		{
            // Both values are fixed at construction; a new state needs a new instance with its own
            // change id.
            State = state;
            ChangeId = changeId;
        }
        
		#endregion

        #region Properties

        /// <summary>
        /// The current state.
        /// </summary>
        public OperationState State { get; private set; }

        /// <summary>
        /// Change id to identify the message.
        /// </summary>
        public Guid ChangeId { get; private set; }

        #endregion
	}
}
