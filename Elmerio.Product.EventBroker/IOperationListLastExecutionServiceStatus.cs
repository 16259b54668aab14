/*
 * Writable record of a list's most recent execution: callers set begin, end and stopped operation,
 * and report per-operation retry messages and finishes through the two methods.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListLastExecutionServiceStatus
    {
        DateTime BeginTime { get; set; }

        DateTime EndTime { get; set; }

        IList<Guid> SuccessfulOperations { get; }

        IDictionary<Guid, IDictionary<int, string>> OperationExecutionStatus { get; }

        Guid? StoppedOperation { get; set; }

        void AddOperationStatus(Guid operationId, int retryCount, string message);
        void AddOperationFinished(Guid operationId);
    }
}
