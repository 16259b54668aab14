/*
 * Extends the operation list view data with the Guid of the list being edited.
 */
using System;

namespace Elmerio.EventBroker.Web
{
    public interface IOperationListEditViewInformation : IOperationListViewInformation
    {
        Guid Id { get; set; }
    }
}
