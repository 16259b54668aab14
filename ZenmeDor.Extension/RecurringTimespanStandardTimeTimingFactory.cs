using System;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new <see cref="RecurringTimespanTiming"/>
    /// </summary>
    public sealed class RecurringTimespanStandardTimeTimingFactory : RecurringTimespanAttributeBase, ITimingFactory
    {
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
            // Here the value is read as a TimeSpan, unlike the tick count read by the
            // RecurringTimespan factory.
            var timingSpanValue = timingSpan.AttributeTimeSpanValue(ValueAttributeName);
            var useLocalTime = timingElement.AttributeBooleanValue(LocalTimeAttributeName, false);
            // A missing startFrom becomes MinValue, which is read as "not supplied".
            var startFrom = timingElement.AttributeDateTimeValue(StartFromAttributeName, DateTime.MinValue);
            var startFromSpecified = startFrom != DateTime.MinValue;
            // Without startFrom, the first run is one span from now.
            var timing = !startFromSpecified ? new RecurringTimespanTiming(id, timingSpanValue, useLocalTime) : new RecurringTimespanTiming(id, timingSpanValue, startFrom, useLocalTime, startFromSpecified);
            return timing;
        }
    }
}
