/*
 * Pairs an operation list's Guid with the timings that belong to it.
 */
using System;
using System.Collections.Generic;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public interface IOperationListSchedules
    {
        IEnumerable<ITiming> Timings { get; set; }

        Guid OperationListId { get; set; }
    }
}
