namespace ZenmeDor.Communicator
{
    /// <summary>
    /// The logging settings of a communicator.
    /// </summary>
    public class LogCommunicatorInformation : ILogCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="LogCommunicatorInformation"/> class.</summary>
        public LogCommunicatorInformation(bool logCalls)
        {
            LogCalls = logCalls;
        }

        /// <inheritdoc />
        public bool LogCalls { get; private set; }
    }
}
