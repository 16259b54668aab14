using System.Xml.Linq;

namespace ZenmeDor
{
    public sealed class RecurringTimespanStandardTimeTimingFactory : ITimingFactory
    {
        private const string LocalTimeAttributeName = @"UseLocal";
        private const string MissingElementExceptionMessageTemplate = @"Missing {0} from{1}{2}";
        public const string RecurringTimespanStandardTimeTimingFactoryName = "RecurringTimespanStandardTime";
        public const string TimeSpanElementName = "timespan";
        public const string ValueAttributeName = "value";

        /// <summary>
        /// Needs a timespan child element that carries a value attribute. A null timingElement
        /// throws NullReferenceException, not ArgumentNullException.
        /// </summary>
        public ITiming CreateComponent(XElement timingElement)
        {
            var TimeSpanElement = timingElement.Element(TimeSpanElementName);
            if (TimeSpanElement == null)
                throw new TimingConfigurationException(string.Format(MissingElementExceptionMessageTemplate, TimeSpanElementName, System.Environment.NewLine, timingElement));

            var ValueAttribute = TimeSpanElement.Attribute(ValueAttributeName);
            if (ValueAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingElementExceptionMessageTemplate, ValueAttributeName, System.Environment.NewLine, TimeSpanElement));

            // The value is read through AttributeTimeSpanValue, while RecurringTimespan reads a
            // raw tick count.
            var TimeSpanElementValue = TimeSpanElement.AttributeTimeSpanValue(ValueAttributeName);
            // UseLocal is read from the outer element, not from the timespan child, and given to the
            // constructor, so the first due time is computed on the clock it is checked against.
            var Result = new RecurringTimespanTiming(TimeSpanElementValue, timingElement.AttributeBooleanValue(LocalTimeAttributeName, false));

            return Result;
        }
    }
}
