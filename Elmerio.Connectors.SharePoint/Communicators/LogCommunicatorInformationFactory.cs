namespace ZenmeDor.Communicator
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Reads communicator logging settings from the logCalls attribute.
    /// </summary>
    public class LogCommunicatorInformationFactory : ILogCommunicatorInformationFactory<ILogCommunicatorInformation>
    {
        /// <summary>The attribute that turns logging on.</summary>
        public static readonly XName LogCallsAttributeName = "logCalls";

        /// <inheritdoc />
        public ILogCommunicatorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new LogCommunicatorInformation(factoryInformation.AttributeBooleanValue(LogCallsAttributeName, false));
        }
    }
}
