/*
 * Reads a WeeklyTiming from an XML element. The time of day must be present, non-empty, a valid
 * TimeSpan and within zero up to but not including one day. The day of week must be present and
 * convertible. The number of weeks defaults to 1 and the start date to DateTime.MinValue. The
 * start date picks the constructor: MinValue anchors the schedule on the current time, and any
 * other value anchors it on that date.
 */
namespace ZenmeDor.Extension
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Factory that creates instances of <see cref="WeeklyTiming" />.
    /// </summary>
    public class WeeklyTimingFactory : WeeklyTimingAttributeBase, ITimingFactory
    {
        /// <summary>
        /// This is the exclusive upper bound for the time of day: 23:59:59 passes, a full day
        /// fails.
        /// </summary>
        private static readonly TimeSpan DayTimeSpan = new TimeSpan(1, 0, 0, 0);

        /// <summary>
        /// Creates an <see cref="ITiming" /> with information from the <see cref="XElement" /> specified.
        /// </summary>
        /// <param name="factoryInformation"><see cref="XElement" /> that contains configuration for instantiating an instance of <see cref="ITiming" />.</param>
        /// <returns>Instance of <see cref="ITiming" />.</returns>
        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var id = factoryInformation.AttributeGuidValue(IdAttributeName);
            var timeOfDayAttribute = factoryInformation.Attribute(TimeOfDayAttributeName);
            if (timeOfDayAttribute == null)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingAttributeExceptionMessageTemplate,
                        TimeOfDayAttributeName,
                        Environment.NewLine,
                        factoryInformation));
            }

            var timeOfDayAttributeValue = timeOfDayAttribute.Value;
            if (String.IsNullOrEmpty(timeOfDayAttributeValue))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingAttributeValueTemplate,
                        TimeOfDayAttributeName,
                        WeeklyTimingFactory.WeeklyTimingName));
            }

            TimeSpan timeOfDay;
            // TimeSpan.TryParse also accepts day-prefixed text such as 1.02:00, which parses to 26
            // hours and is rejected by the one-day check below.
            if (!TimeSpan.TryParse(timeOfDayAttributeValue, out timeOfDay))
            {
                throw new ElmerioConfigurationException(
                    String.Format(TimingResources.TimingOffsetNotValidTimeSpan, timeOfDayAttributeValue, WeeklyTimingFactory.WeeklyTimingName));
            }

            // A leading minus, as in -01:00, parses successfully and is rejected here.
            if (timeOfDay < TimeSpan.Zero)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.TimeOfDayMustBeNonNegativeErrorMessageTemplate,
                        TimeOfDayAttributeName,
                        WeeklyTimingFactory.WeeklyTimingName,
                        timeOfDayAttributeValue));
            }

            if (timeOfDay >= WeeklyTimingFactory.DayTimeSpan)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.TimeOfDayMustBeLessThanOneDayMessageTemplate,
                        timeOfDayAttributeValue,
                        WeeklyTimingFactory.WeeklyTimingName));
            }

            // An explicit start date equal to DateTime.MinValue cannot be told apart from an
            // absent one, so it takes the current-time constructor. Clone uses the same test.
            var startFromDateTime = factoryInformation.AttributeDateTimeValue(StartFromAttributeName, DateTime.MinValue);

            var useLocalTime = factoryInformation.AttributeBooleanValue(
                LocalTimeAttributeName, 
                false);

            // The count is not range-checked here. With 0 or a negative value, WeeklyTiming's
            // increment is zero or less days, and its constructor throws
            // ArgumentOutOfRangeException rather than a configuration exception.
            var numberOfWeeks = factoryInformation.AttributeIntegerValue(WeeklyTimingFactory.NumberOfWeeksAttributeName, 1);

            var dayOfWeekValue = factoryInformation.AttributeValue(WeeklyTimingFactory.DayOfWeekAttributeName, String.Empty);
            if (String.IsNullOrEmpty(dayOfWeekValue))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingAttributeValueTemplate,
                        WeeklyTimingFactory.DayOfWeekAttributeName,
                        WeeklyTimingFactory.WeeklyTimingName));
            }

            DayOfWeek dayOfWeek;
            try
            {
                // A name that ConvertToEnum rejects with an ArgumentException is reported as a
                // configuration exception naming the day-of-week attribute.
                dayOfWeek = dayOfWeekValue.ConvertToEnum<DayOfWeek>();
            }
            catch (ArgumentException)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.TimeOfDayMustBePopulatedMessageTemplate,
                        WeeklyTimingFactory.DayOfWeekAttributeName));
            }

            // With a start date, the first run is the next matching weekday on or after that date,
            // advanced by whole increments until it is not before the current time. For example, a
            // Wednesday start for a Monday run adds (1 - 3 + 7) % 7 = 5 days.
            if(startFromDateTime != DateTime.MinValue)
                return new WeeklyTiming(id, dayOfWeek, timeOfDay, numberOfWeeks, useLocalTime, startFromDateTime);
            else
                return new WeeklyTiming(id, dayOfWeek, timeOfDay, numberOfWeeks, useLocalTime);
        }
    }
}
