/*
 * Mutable collector for one run of an operation list. Callers log retry messages per operation
 * with AddOperationStatus and report completions with AddOperationFinished. An operation counts as
 * successful only if it logged no status and is not the stopped one, so status calls must come
 * before its finish call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.EventBroker;

namespace Elmerio.Product.EventBroker
{
    public class OperationListLastExecutionServiceStatus : IOperationListLastExecutionServiceStatus
    {
        public OperationListLastExecutionServiceStatus()
        {
            SuccessfulOperations = new List<Guid>();
            OperationExecutionStatus = new Dictionary<Guid, IDictionary<int, string>>();
            // Begin and end start at the extreme DateTime values until the caller sets them.
            BeginTime = DateTime.MinValue;
            EndTime = DateTime.MaxValue;
        }

        #region IOperationListLastExecutionServiceStatus Members

        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        public IList<Guid> SuccessfulOperations { get; private set; }

        public IDictionary<Guid, IDictionary<int, string>> OperationExecutionStatus { get; private set; }

        public void AddOperationStatus(Guid operationId, int retryCount, string message)
        {
            IDictionary<int, string> retries;
            if (!OperationExecutionStatus.TryGetValue(operationId, out retries))
            {
                retries = new Dictionary<int, string>();
            }
            // A repeated retry count overwrites its earlier message; the store below is what
            // inserts a newly created dictionary.
            retries[retryCount] = message;
            OperationExecutionStatus[operationId] = retries;
        }

        public void AddOperationFinished(Guid operationId)
        {
            // E.g. if operation A logged retry 1, or A is StoppedOperation, finishing A adds
            // nothing; otherwise A joins SuccessfulOperations.
            if (!StoppedOperation.HasValue || !StoppedOperation.Value.Equals(operationId))
            {
                if (!OperationExecutionStatus.Keys.Contains(operationId))
                {
                    SuccessfulOperations.Add(operationId);
                }
            }
        }

        public Guid? StoppedOperation { get; set; }

        #endregion
    }
}
