/*
 * Converts the mutable run collector into the serializable OperationListLastExecutionStatus by
 * handing each of its properties to that type's constructor.
 */
using ZenmeDor;
// ReSharper disable CheckNamespace
// Warnings are suppressed due to the namespace convention
namespace Elmerio.Product.EventBroker
// ReSharper restore CheckNamespace
{
    public class OperationListLastExecutionServiceStatusAdapter
        : IValueAdapter<OperationListLastExecutionStatus, IOperationListLastExecutionServiceStatus>
    {
        #region IValueAdapter<OperationListLastExecutionStatus,IOperationListLastExecutionServiceStatus> Members

        /// <summary>
        /// The collections are stored as returned, not copied, so later changes through the source
        /// appear in the result; a null OperationExecutionStatus makes the constructor throw
        /// ArgumentNullException.
        /// </summary>
        public OperationListLastExecutionStatus Transform(IOperationListLastExecutionServiceStatus sourceValue)
        {
            return new OperationListLastExecutionStatus(
                sourceValue.BeginTime,
                sourceValue.EndTime,
                sourceValue.OperationExecutionStatus,
                sourceValue.SuccessfulOperations,
                sourceValue.StoppedOperation);
        }

        #endregion
    }
}
