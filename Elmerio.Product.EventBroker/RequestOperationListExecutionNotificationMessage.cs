/*
 * Execution request carrying the list id and the manual flag, both set once in the constructor and
 * readable only through private-set properties.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public class RequestOperationListExecutionNotificationMessage : IRequestOperationListExecutionNotificationMessage
    {
        public RequestOperationListExecutionNotificationMessage(Guid operationListId, bool manualRequest)
        {
            OperationListId = operationListId;
            // The flag is what makes the sink log skipped requests; false leaves most skipped
            // states without a log entry.
            ManualRequest = manualRequest;
        }

        public Guid OperationListId { get; private set; }

        public bool ManualRequest { get; private set; }
    }
}
