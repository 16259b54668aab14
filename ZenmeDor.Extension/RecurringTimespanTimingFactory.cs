using System;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// This timing allows for the timing to be started from a specifed starting point.<br/>
    /// All other methods in this call will and must make an assumption.
    /// </summary>
    public sealed class RecurringTimespanTimingFactory : TimingAttributeBase, ITimingFactory
    {
        /// <summary>
        /// Recurring timespan timing factory name
        /// </summary>
        public const string RecurringTimespanTimingFactoryName = "RecurringTimespan";

        /// <summary>
        /// This factory reads "startFromDate", not the attribute name the other factories use.
        /// </summary>
        private const string StartDateAttributeName = "startFromDate";

        /// <summary>
        /// Timing Span element
        /// </summary>
        public const string TimeSpanElementName = "Timespan";
        #region IKeyedTimingFactory Members
        /// <summary>
        /// Uses the supplied <see cref="XElement"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="timingElement">The <see cref="XElement"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(XElement timingElement)
        {
            var id = timingElement.AttributeGuidValue(IdAttributeName);
            var timingSpan = timingElement.Element(TimeSpanElementName);
            if (timingSpan == null)
            {
                throw new ElmerioConfigurationException(string.Format(TimingResources.MissingElementExceptionMessageTemplate, TimeSpanElementName, Environment.NewLine, timingElement));
            }
            var timingValueAttribute = timingSpan.Attribute(ValueAttributeName);
            if (timingValueAttribute == null)
            {
                throw new ElmerioConfigurationException(string.Format(TimingResources.MissingElementExceptionMessageTemplate, ValueAttributeName, Environment.NewLine, timingSpan));
            }
            var timingSpanValueText = timingValueAttribute.Value;
            // The value is a raw tick count, 10,000,000 ticks per second, so "36000000000" is one
            // hour. Non-numeric text throws FormatException, not a configuration error.
            var timingSpanValue = Convert.ToInt64(timingSpanValueText);
            var useLocalTime = timingElement.AttributeBooleanValue(LocalTimeAttributeName, false);
            var timingValue = new TimeSpan(timingSpanValue);
            var startFrom = timingElement.AttributeDateTimeValue(StartDateAttributeName, DateTime.MinValue);
            var startFromSpecified = startFrom != DateTime.MinValue;
            // Without startFromDate, the first run is one span from now.
            var timing = !startFromSpecified ? new RecurringTimespanTiming(id, timingValue, useLocalTime) : new RecurringTimespanTiming(id, timingValue, startFrom, useLocalTime, startFromSpecified);
            return timing;
        }

        #endregion
    }
}
