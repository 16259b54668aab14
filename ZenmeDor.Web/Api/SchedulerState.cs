namespace ZenmeDor
{
    /// <summary>
    /// The state of the Identity Broker scheduler.
    /// </summary>
    public enum SchedulerState
    {
        /// <summary>The scheduler is stopped.</summary>
        Stopped,
        /// <summary>The scheduler runs.</summary>
        Started,
        /// <summary>The scheduler failed.</summary>
        Faulted
    }
}
