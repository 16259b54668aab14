namespace ZenmeDor
{
    /// <summary>
    /// Defines the log entry filter generator to used when creating the concrete filters.
    /// </summary>
    public class LogEntryFilterGenerator : XmlElementPlugInGeneratorBase<ILogEntryFilterFactory, ILogEntryFilter>,
                                           ILogEntryFilterFactory
    {
        /// <summary>
        /// The log entry filter element name.
        /// </summary>
        public const string LogFilterElementName = "logFilter";

        /// <summary>
        /// The log entry filter, name attribute.
        /// </summary>
        public const string LogFilterNameAttribute = "name";

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntryFilterGenerator" /> class.
        /// </summary>
        public LogEntryFilterGenerator()
        {
            // Registers the severity factory under "Severity", so a logFilter element naming that
            // key gets a severity filter; adding the same key a second time would throw.
            FactoryDictionary.Add(LogEntrySeverityFilterFactory.LogEntrySeverityFilterFactoryName, new LogEntrySeverityFilterFactory());
        }
    }
}
