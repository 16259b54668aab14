/*
 * Read-only view of a list's most recent execution: its time span, successful operations,
 * per-operation retry messages and stopped operation.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListLastExecutionStatus
    {
        DateTime BeginTime { get; }

        DateTime EndTime { get; }

        IList<Guid> SuccessfulOperations { get; }

        IDictionary<Guid, IDictionary<int, string>> OperationExecutionStatus { get; }

        Guid? StoppedOperation { get; }
    }
}
