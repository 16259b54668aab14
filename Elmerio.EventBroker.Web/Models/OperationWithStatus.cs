/*
 * Snapshot of one operation list and its status, fetched from the event service in the constructor
 * and then exposed through read-only properties. Four service calls run in turn: overall client
 * status, last execution status, current execution status, then the list itself. The values can
 * therefore come from slightly different moments, and they are never refreshed afterwards.
 */
using System;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web.Models
{
    public class OperationWithStatus : IOperationWithStatus
    {
        private readonly IOperationListInformation _OperationList;
        private readonly OperationListLastExecutionStatus _OperationListCurrentExecutionStatus;
        private readonly OperationListLastExecutionStatus _OperationListLastExecutionStatus;
        private readonly IOperationListStatus _OperationListStatus;

        public OperationWithStatus(IEventServiceClient eventServiceClient, Guid operationListId)
        {
            // The returned status covers every operation list; only the entry for operationListId
            // is kept.
            IEventClientStatus eventClientStatus = eventServiceClient.GetStatus();

            // With no entry for this id, TryGetValue assigns null, so OperationListStatus can be
            // null while the other properties are still filled.
            eventClientStatus.OperationListStatuses.TryGetValue(operationListId, out _OperationListStatus);

            _OperationListLastExecutionStatus = eventServiceClient.GetOperationListLastExecutionStatus(operationListId);
            _OperationListCurrentExecutionStatus = eventServiceClient.GetOperationListCurrentExecutionStatus(operationListId);
            _OperationList = eventServiceClient.GetOperationList(operationListId);
        }

        public IOperationListInformation OperationList
        {
            get { return _OperationList; }
        }

        public IOperationListStatus OperationListStatus
        {
            get { return _OperationListStatus; }
        }

        public OperationListLastExecutionStatus OperationListLastExecutionStatus
        {
            get { return _OperationListLastExecutionStatus; }
        }

        public OperationListLastExecutionStatus OperationListCurrentExecutionStatus
        {
            get { return _OperationListCurrentExecutionStatus; }
        }
    }
}
