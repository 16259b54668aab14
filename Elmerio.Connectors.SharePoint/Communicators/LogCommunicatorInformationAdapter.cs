/*
 * Writes communicator logging settings as an XML element that holds one logCalls attribute, under
 * the same attribute name that LogCommunicatorInformationFactory reads back.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Writes communicator logging settings as an element.
    /// </summary>
    public class LogCommunicatorInformationAdapter : ICommunicatorInformationAdapter<ILogCommunicatorInformation>
    {
        /// <summary>
        /// The caller chooses the element name; only the attribute name is fixed.
        /// </summary>
        private readonly XName _RootElementName;

        /// <summary>Initializes a new instance of the <see cref="LogCommunicatorInformationAdapter"/> class.</summary>
        public LogCommunicatorInformationAdapter(XName rootElementName)
        {
            if (rootElementName == null) throw new ArgumentNullException("rootElementName");
            _RootElementName = rootElementName;
        }

        /// <inheritdoc />
        public XElement Transform(ILogCommunicatorInformation sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");
            // XAttribute writes the boolean in XML form, so LogCalls becomes logCalls="true" or
            // logCalls="false".
            return new XElement(_RootElementName, new XAttribute(LogCommunicatorInformationFactory.LogCallsAttributeName, sourceValue.LogCalls));
        }
    }
}
