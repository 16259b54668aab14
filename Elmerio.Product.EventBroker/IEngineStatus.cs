/*
 * Contract exposing a read-only change identifier for an engine status.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IEngineStatus
    {
        Guid ChangeId { get; }
    }
}
