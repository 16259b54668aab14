/*
 * Read-only view of one operation's place in an operation list's tree: list, parent and previous
 * ids, tree item type, position flags, and whether it is scripted.
 */
using System;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web.Models
{
    public interface IOperationDetails
    {
        Guid OperationListId { get; }

        Guid OperationId { get; }

        bool IsLeaf { get; }

        bool IsRoot { get; }

        bool IsTopLevel { get; }

        bool HasNext { get; }

        Guid ParentOperationId { get; }

        OperationTreeItemType OperationTreeItemType { get; }

        bool IsScripted { get; }

        Guid PreviousOperationId { get; }

        bool IsFirstChild { get; }
    }
}
