using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A group with the operation lists it holds and the operation lists it triggers.
    /// </summary>
    public interface IGroupContents : IGroup
    {
        /// <summary>
        /// Gets the operation lists.
        /// </summary>
        IDictionary<Guid, string> OperationLists { get; }

        /// <summary>
        /// Gets the trigger operation lists.
        /// </summary>
        IDictionary<Guid, string> TriggerOperationLists { get; }
    }
}
