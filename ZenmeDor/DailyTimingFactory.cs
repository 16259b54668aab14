/*
 * Turns an XML element with an offset attribute into a RecurringTimespanTiming that fires once a
 * day at that time of day. The offset must be present, non-empty, a parseable TimeSpan and within
 * [0, 1 day). Each failure raises TimingConfigurationException with the Daily name in its message.
 */
using System;
using System.Xml.Linq;

namespace ZenmeDor
{
    public class DailyTimingFactory : ITimingFactory
    {
        public const string DailyTimingName = @"Daily";

        private const string MissingAttributeExceptionMessageTemplate = @"Missing {0} attribute from {1}{2}";
        private const string MissingAttributeValueTemplate = @"Attribute {0} missing from {1} timing configuration.";
        private const string OffsetAttributeName = @"offset";
        protected const string LocalTimeAttributeName = @"UseLocal";
        private const string OffsetMustBeLessThanOneDayMessageTemplate = @"Value {0} must be less than 1 day in {1} timing configuration";
        private const string OffsetMustBeNonNegativeErrorMessageTemplate = @"Offset {0} must be non-negative in {1} timing configuration.";
        private const string TimingOffsetNotValidTimeSpan = @"Value {0} not valid time span offset value in {1} timing configuration.";

        /// <summary>
        /// This value is both the recurrence period and the exclusive upper bound for the offset.
        /// </summary>
        static readonly TimeSpan DayTimeSpan = new TimeSpan(1, 0, 0, 0);

        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException(@"factoryInformation");

            XAttribute OffsetAttribute = factoryInformation.Attribute(OffsetAttributeName);
            if (OffsetAttribute == null)
                throw new TimingConfigurationException(string.Format(MissingAttributeExceptionMessageTemplate, OffsetAttributeName, Environment.NewLine, factoryInformation));

            string timingOffset = OffsetAttribute.Value;
            if (string.IsNullOrEmpty(timingOffset))
                throw new TimingConfigurationException(string.Format(MissingAttributeValueTemplate, OffsetAttributeName, DailyTimingName));

            TimeSpan timingOffsetValue;
            // A bare number parses as days, so offset="6" means six days and fails the one-day
            // check below; write 06:00 for six o'clock.
            if (!TimeSpan.TryParse(timingOffset, out timingOffsetValue))
                throw new TimingConfigurationException(string.Format(TimingOffsetNotValidTimeSpan, timingOffset, DailyTimingName));

            if (timingOffsetValue < TimeSpan.Zero)
                throw new TimingConfigurationException(string.Format(OffsetMustBeNonNegativeErrorMessageTemplate, timingOffset, DailyTimingName));

            if (timingOffsetValue >= DayTimeSpan)
                throw new TimingConfigurationException(string.Format(OffsetMustBeLessThanOneDayMessageTemplate, timingOffset, DailyTimingName));

            // Example: with offset 06:30 and UTC now at 10:00, this gives today at 06:30, which
            // has already passed. The constructor then steps it forward by whole days to tomorrow
            // at 06:30.
            DateTime FirstDue = DateTime.UtcNow.Date.Add(timingOffsetValue);   // Turn it into an offset from todays date. 
            // The object initializer runs after the constructor, so that step forward is measured
            // against UTC. When UseLocal is true, later checks compare the stored time against
            // local time instead.
            var Result = new RecurringTimespanTiming(DayTimeSpan, FirstDue) { UseLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false) };

            return Result;
        }
    }
}
