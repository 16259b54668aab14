/*
 * Read-only snapshot of an operation, giving its name, optional start time, completion, snapshot
 * time and status flags; only DefaultDescription can be set.
 */
using System;

namespace Elmerio.Connect.Web
{
    public interface IRunningOperationDetails
    {
        string OperationName { get; }

        DateTime? StartTime { get; }

        double Completion { get; }

        DateTime SnapshotTime { get; }

        bool IsRunning { get; }

        bool Faulted { get; }

        bool Errored { get; }

        string DefaultDescription { get; set; }

        bool Queued { get; }

        bool Blocked { get; }
    }
}
