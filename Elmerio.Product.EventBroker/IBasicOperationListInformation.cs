/*
 * Read-only view of an operation list's id, name and comment, and its QueueMissed and RunOnStartup
 * flags.
 */
using System;
using System.ServiceModel;

namespace Elmerio.Product.EventBroker
{
    public interface IBasicOperationListInformation
    {
        Guid Id { get; }
        string Name { get; }
        string Comment { get; }
        bool QueueMissed { get; }
        bool RunOnStartup { get; }
    }
}
