/*
 * Event data for a stopped operation list, passing the list id, list name and operation id to the
 * shared base class and adding nothing of its own.
 */
#region Using Directives

using System;

#endregion

namespace Elmerio.Product.EventBroker
{
    public class OperationListStoppedEventArgs : OperationListOperationEventArgsBase, IOperationListStoppedEventArgs
    {
        public OperationListStoppedEventArgs( Guid operationListId, String operationListName, Guid operationId)
            : base(operationListId, operationListName, operationId)
        {
        }
    }
}
