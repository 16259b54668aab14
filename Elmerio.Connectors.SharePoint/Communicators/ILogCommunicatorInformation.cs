namespace ZenmeDor.Communicator
{
    /// <summary>
    /// The logging settings of a communicator.
    /// </summary>
    public interface ILogCommunicatorInformation
    {
        /// <summary>Gets a value indicating whether the communicator's calls are logged.</summary>
        bool LogCalls { get; }
    }
}
