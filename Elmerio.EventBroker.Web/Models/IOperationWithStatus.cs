/*
 * Gathers one operation list with its status and two execution statuses, last and current. Both
 * statuses share the OperationListLastExecutionStatus type.
 */
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web.Models
{
    public interface IOperationWithStatus
    {
        IOperationListInformation OperationList { get; }

        IOperationListStatus OperationListStatus { get; }

        OperationListLastExecutionStatus OperationListLastExecutionStatus { get; }

        OperationListLastExecutionStatus OperationListCurrentExecutionStatus { get; }
    }
}
