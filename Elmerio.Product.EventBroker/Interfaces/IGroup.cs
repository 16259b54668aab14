using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// A group of operation lists, identified by its key.
    /// </summary>
    public interface IGroup : IGroupInformation, IKeyedItem<Guid>
    {
    }
}
