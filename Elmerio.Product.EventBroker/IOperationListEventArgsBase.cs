/*
 * Root of the list event data: the list id and the list name.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListEventArgsBase
    {
        Guid OperationListId { get; }
        string OperationListName { get; }

    }
}
