/*
 * Builds a UTC RecurringTimespanTiming from a timespan child element whose value attribute gives
 * the period in ticks. A missing child or a missing attribute raises TimingConfigurationException.
 * UseLocal is not read here.
 */
using System;
using System.Xml.Linq;

namespace ZenmeDor
{
    public sealed class RecurringTimespanTimingFactory : ITimingFactory
    {
        private const string MissingElementExceptionMessageTemplate = @"Missing {0} from{1}{2}";
        public const string RecurringTimespanTimingFactoryName = "RecurringTimespan";
        public const string TimeSpanElementName = "timespan";
        public const string ValueAttributeName = "value";

        public ITiming CreateComponent(XElement timingElement)
        {
            // No explicit null check is made, so a null timingElement fails here with
            // NullReferenceException.
            var TimeSpanElement = timingElement.Element(TimeSpanElementName);
            if (TimeSpanElement == null)
                throw new TimingConfigurationException(string.Format(MissingElementExceptionMessageTemplate, TimeSpanElementName, Environment.NewLine, timingElement));

            var ValueAttribute = TimeSpanElement.Attribute(ValueAttributeName);
            if (ValueAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingElementExceptionMessageTemplate, ValueAttributeName, Environment.NewLine, TimeSpanElement));

            string ValueAttributeValue = ValueAttribute.Value;
            // A tick is 100 ns, so value="600000000" is one minute. Bad text throws
            // FormatException or OverflowException from Convert.ToInt64. Zero or negative ticks
            // fail in the constructor with ArgumentOutOfRangeException.
            long ValueInTicks = Convert.ToInt64(ValueAttributeValue);
            TimeSpan timeSpan = new TimeSpan(ValueInTicks);
            var Result = new RecurringTimespanTiming(timeSpan);

            return Result;
        }
    }
}
