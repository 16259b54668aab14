namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// The logging settings of a communicator.
    /// </summary>
    public interface ILogCommunicatorInformation
    {
        /// <summary>Gets a value indicating whether the communicator's calls are logged.</summary>
        bool LogCalls { get; }
    }
}
