/*
 * Bundles the operation lists with the event client status for one view.
 */
using System.Collections.Generic;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web.Models
{
    public interface IOperationListWithStatus
    {
        IEnumerable<IOperationListInformation> OperationLists { get; }

        IEventClientStatus ClientStatus { get; }
    }
}
