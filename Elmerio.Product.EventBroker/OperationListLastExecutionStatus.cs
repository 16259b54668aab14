/*
 * Read-only snapshot of a list's most recent execution, filled once by its constructor and marked
 * for data-contract serialization so each property is carried with the status.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elmerio.Product.EventBroker
{
    [DataContract]
    public class OperationListLastExecutionStatus : IOperationListLastExecutionStatus
    {
        public OperationListLastExecutionStatus(
            DateTime beginTime,
            DateTime endTime,
            IDictionary<Guid, IDictionary<int, string>> operationExecutionStatus,
            IList<Guid> successfulOperations,
            Guid? stoppedOperation)
        {
            // Only the retry-message map is checked; a null successful-operations list or stopped
            // operation is kept as given.
            if (operationExecutionStatus == null)
            {
                throw new ArgumentNullException("operationExecutionStatus");
            }

            BeginTime = beginTime;
            EndTime = endTime;
            SuccessfulOperations = successfulOperations;
            OperationExecutionStatus = operationExecutionStatus;
            StoppedOperation = stoppedOperation;
        }

        #region IOperationListLastExecutionStatus Members

        /// <summary>
        /// Setters are private so only the constructor and the data-contract serializer assign
        /// these values.
        /// </summary>
        [DataMember]
        public DateTime BeginTime { get; private set; }

        [DataMember]
        public DateTime EndTime { get; private set; }

        [DataMember]
        public IList<Guid> SuccessfulOperations { get; private set; }

        [DataMember]
        public IDictionary<Guid, IDictionary<int, string>> OperationExecutionStatus { get; private set; }

        [DataMember]
        public Guid? StoppedOperation { get; private set; }

        #endregion
    }
}
