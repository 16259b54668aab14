/*
 * Pairs a set of operation list information with the event client's status.
 */
using System.Collections.Generic;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web.Models
{
    public interface IOperationListWithStatus
    {
        /// <summary>
        /// OperationListWithStatus filters this by group on each read when given one.
        /// </summary>
        IEnumerable<IOperationListInformation> OperationLists { get; }

        IEventClientStatus ClientStatus { get; }
    }
}
