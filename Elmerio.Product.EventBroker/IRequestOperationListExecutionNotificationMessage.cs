/*
 * Notification that asks for one operation list to run by id, with a flag marking manual requests.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IRequestOperationListExecutionNotificationMessage : INotificationMessage
    {
        Guid OperationListId { get; }
        bool ManualRequest { get; }
    }
}
