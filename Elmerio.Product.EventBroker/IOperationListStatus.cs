/*
 * Extends the list's service status with an enabled flag, per-operation and timing statuses keyed
 * by Guid, and optional step progress counters.
 */
using System;
using System.Collections.Generic;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListStatus
        : IOperationListServiceStatus
    {
        bool Enabled { get; }

        IDictionary<Guid, IOperationStatus> OperationStatuses { get; }

        IDictionary<Guid, ITimingStatus> TimingStatuses { get; }

        Int32? CurrentStep { get; }

        Int32? NumberOfSteps { get; }
    }
}
