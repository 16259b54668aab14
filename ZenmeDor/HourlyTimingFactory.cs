/*
 * Turns an XML element with an offset attribute into a RecurringTimespanTiming that fires every
 * hour, that far past the hour. The offset must be present, non-empty, a parseable TimeSpan and
 * within [0, 1 hour). Each failure raises TimingConfigurationException with the Hourly name in its
 * message.
 */
using System;
using System.Xml.Linq;

namespace ZenmeDor
{
    public class HourlyTimingFactory : ITimingFactory
    {
        public const string HourlyTimingName = @"Hourly";

        /// <summary>
        /// This value is both the recurrence period and the exclusive upper bound for the offset.
        /// </summary>
        static readonly TimeSpan HourTimeSpan = new TimeSpan(1, 0, 0);

        private const string MissingAttributeExceptionMessageTemplate = @"Missing {0} attribute from {1}{2}";
        private const string MissingAttributeValueTemplate = @"Attribute {0} missing from {1} timing configuration.";
        private const string OffsetAttributeName = @"offset";
        private const string OffsetMustBeLessThanOneHourMessageTemplate = @"Value {0} must be less than 1 hour in {1} timing configuration";
        private const string OffsetMustBeNonNegativeErrorMessageTemplate = @"Offset {0} must be non-negative in {1} timing configuration.";
        private const string TimingOffsetNotValidTimeSpan = @"Value {0} not valid time span offset value in {1} timing configuration.";
        private const string LocalTimeAttributeName = @"UseLocal";

        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException(@"factoryInformation");

            XAttribute OffsetAttribute = factoryInformation.Attribute(OffsetAttributeName);
            if (OffsetAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingAttributeExceptionMessageTemplate, OffsetAttributeName, Environment.NewLine, factoryInformation));

            string timingOffset = OffsetAttribute.Value;
            if (string.IsNullOrEmpty(timingOffset))
                throw new TimingConfigurationException(string.Format(MissingAttributeValueTemplate, OffsetAttributeName, HourlyTimingName));

            TimeSpan timingOffsetValue;
            // A bare number parses as days, so offset="15" means fifteen days and is rejected;
            // write 00:15 for quarter past.
            if (!TimeSpan.TryParse(timingOffset, out timingOffsetValue))
                throw new TimingConfigurationException(string.Format(TimingOffsetNotValidTimeSpan, timingOffset, HourlyTimingName));

            if (timingOffsetValue < TimeSpan.Zero)
                throw new TimingConfigurationException(string.Format(OffsetMustBeNonNegativeErrorMessageTemplate, timingOffset, HourlyTimingName));

            if (timingOffsetValue >= HourTimeSpan)
                throw new TimingConfigurationException(string.Format(OffsetMustBeLessThanOneHourMessageTemplate, timingOffset, HourlyTimingName));

            // Example: with offset 00:15 and UTC now at 10:40, this gives 00:15 today. The
            // constructor steps it forward an hour at a time, and 11:15 becomes the first due
            // time.
            DateTime FirstDue = DateTime.UtcNow.Date.Add(timingOffsetValue);   // Turn it into an offset from todays date. 
            // The object initializer runs after the constructor, so that stepping is measured
            // against UTC. UseLocal chooses only the clock used by later checks.
            var Result = new RecurringTimespanTiming(HourTimeSpan, FirstDue) { UseLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false) };

            return Result;
        }
    }
}
