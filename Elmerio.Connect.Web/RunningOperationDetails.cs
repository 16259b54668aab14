using System;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Immutable snapshot of one operation's state at SnapshotTime; every value is fixed at
    /// construction except DefaultDescription, which callers may set afterwards.
    /// </summary>
    public class RunningOperationDetails : IRunningOperationDetails
    {
        private readonly string _OperationName;
        private readonly DateTime _SnapshotTime;
        private readonly DateTime? _StartTime;
        private readonly double _Completion;
        private readonly bool _IsRunning;
        private readonly bool _Faulted;
        private readonly bool _Errored;

        /// <summary>
        /// Only operationName is checked; a null name throws ArgumentNullException, while a null
        /// startTime is allowed and means the operation has not started.
        /// </summary>
        public RunningOperationDetails(string operationName, DateTime snapshotTime, DateTime? startTime, double completion, bool isRunning, bool faulted, bool errored, bool queued, bool blocked)
        {
            if (operationName == null)
                throw new ArgumentNullException("operationName");

            // Queued and Blocked use private setters rather than readonly fields, but nothing
            // outside the constructor assigns them, so they stay fixed too.
            Queued = queued;
            Blocked = blocked;
            _OperationName = operationName;
            _SnapshotTime = snapshotTime;
            _StartTime = startTime;
            // Completion is stored exactly as passed; no range is enforced here, so its scale is
            // whatever the caller supplies.
            _Completion = completion;
            _IsRunning = isRunning;
            _Faulted = faulted;
            _Errored = errored;
        }

        /// <summary>
        /// Provides a value indicating whether the operation is queued
        /// </summary>
        public bool Queued { get; private set; }
        
        /// <summary>
        /// Provides a value indicating whether the operation is blocked
        /// </summary>
        public bool Blocked { get; private set; }

        /// <summary>
        /// Provides the name of the operation the shouldbe displayed bhy the user interface
        /// </summary>
        public string OperationName { get { return _OperationName; } }

        /// <summary>
        /// Provides when the snapshot was created
        /// </summary>
        public DateTime SnapshotTime { get { return _SnapshotTime; } }

        /// <summary>
        /// Provides the time at which the operation was started
        /// 
        /// Value may be null if the operation hasnt started
        /// </summary>
        public DateTime? StartTime { get { return _StartTime; } }


        /// <summary>
        /// Provides the current completion state for the operation
        /// </summary>
        public double Completion { get { return _Completion; } }

        /// <summary>
        /// Provides the operation is currently running
        /// </summary>
        public bool IsRunning { get { return _IsRunning; } }
        
        /// <summary>
        /// Provides the operation is faulted
        /// </summary>
        public bool Faulted { get { return _Faulted; } }

        /// <summary>
        /// Provides the most recent operation completed in an error
        /// </summary>
        public bool Errored { get { return _Errored; } }

        /// <summary>
        /// Provides the default description of the operation
        /// </summary>
        public string DefaultDescription { get; set; }
    }
}
