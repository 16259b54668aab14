using System;
using System.Linq;
using System.Xml.Linq;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a log entry filter factory that is used by the
    /// plug-in object to extract the <see cref="SeverityBitwise"/> attribute
    /// from within the configuration element.
    /// </summary>
    public class LogEntrySeverityFilterFactory : ILogEntryFilterFactory
    {
        /// <summary>
        /// The log entry severity filter factory name.
        /// </summary>
        public const string LogEntrySeverityFilterFactoryName = "Severity";

        /// <summary>
        /// Argument 2 (the new line) is placed before argument 1 (the element), so the element XML
        /// begins on a line of its own.
        /// </summary>
        const string MissingAttributeTempalte = "Missing {0} attribute from {2}{1}";
        const string SeverityBitWiseAttribute = "severity";

        /// <summary>
        /// Creates a log entry severity filter.
        /// </summary>
        /// <param name="factoryInformation">The XML element information that is to be used when building the concrete component.</param>
        /// <returns>The concrete component.</returns>
        public ILogEntryFilter CreateComponent(XElement factoryInformation)
        {
            return new LogEntrySeverityFilter(GetSeveritySettings(factoryInformation));
        }

        static SeverityBitwise GetSeveritySettings(XElement configuration)
        {
            // The attribute must exist, but an empty value is allowed and handled below.
            XAttribute severityAttribute = configuration.Attribute(SeverityBitWiseAttribute);
            if (severityAttribute == null)
                throw new ExtensibilityPlugInConfigurationException(string.Format(MissingAttributeTempalte, SeverityBitWiseAttribute, configuration, Environment.NewLine));

            string severityAttributeValue = severityAttribute.Value;

            // An empty value gives MinimumSeverity, not NoSeverity, so a blank attribute still
            // admits some entries.
            if (string.IsNullOrEmpty(severityAttributeValue))
                return SeverityBitwise.MinimumSeverity;

            // Each name is parsed case-insensitively and OR'd into the mask, so "Error,warning"
            // sets both bits and a repeated name has no further effect. Whitespace around a name
            // is passed to Enum.Parse unchanged, and an unknown name throws ArgumentException
            // rather than the plug-in configuration exception. The byte casts assume every value
            // fits in eight bits.
            string[] levelList = severityAttributeValue.Split(',');
            return levelList.Aggregate(SeverityBitwise.NoSeverity,
                                       (severity, severityString) =>
                                       (SeverityBitwise)((byte)severity | (byte)Enum.Parse(typeof(SeverityBitwise), severityString, true)));
        }
    }
}
