namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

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
