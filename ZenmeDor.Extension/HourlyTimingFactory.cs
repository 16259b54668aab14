/*
 * Builds a one-hour RecurringTimespanTiming from an XML element. The offset attribute must always
 * be present, but it is parsed and checked only when a startFrom date is given. In that case the
 * first due time is today's UTC midnight plus the offset; otherwise the startFrom default of
 * DateTime.MinValue is passed through as the first due time. The RecurringTimespanTiming
 * constructor then moves a past first due time forward in one-hour steps.
 */
using System;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new hourly <see cref="RecurringTimespanTiming"/>
    /// </summary>
    public class HourlyTimingFactory : HourlyTimingAttributeBase, ITimingFactory
    {
        /// <summary>
        /// Uses the supplied <see cref="XElement"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="factoryInformation">The <see cref="XElement"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }
            var id = factoryInformation.AttributeGuidValue(IdAttributeName);

            var offsetAttribute = factoryInformation.Attribute(OffsetAttributeName);
            if (offsetAttribute == null)
            {
                throw new ElmerioConfigurationException(string.Format(TimingResources.MissingAttributeExceptionMessageTemplate, OffsetAttributeName, Environment.NewLine, factoryInformation));
            }
            var offsetString = offsetAttribute.Value;
            // DateTime.MinValue doubles as the absent marker, so a startFrom of exactly that value
            // counts as not specified.
            var startDateTime = factoryInformation.AttributeDateTimeValue(StartTimeAttributeName, DateTime.MinValue);
            var startFromSpecified = startDateTime != DateTime.MinValue;

            var startAt = DateTime.MinValue;
            if (startFromSpecified)
            {
                if (string.IsNullOrEmpty(offsetString))
                {
                    throw new ElmerioConfigurationException(string.Format(TimingResources.MissingAttributeValueTemplate, OffsetAttributeName, HourlyTimingName));
                }
                TimeSpan offset;
                if (!TimeSpan.TryParse(offsetString, out offset))
                {
                    throw new ElmerioConfigurationException(string.Format(TimingResources.TimingOffsetNotValidTimeSpan, offsetString, HourlyTimingName));
                }
                // The offset must lie in [0, 1 hour): "00:15:00" passes, while "-00:05:00" and
                // "01:00:00" are rejected.
                if (offset < TimeSpan.Zero)
                {
                    throw new ElmerioConfigurationException(string.Format(TimingResources.OffsetMustBeNonNegativeErrorMessageTemplate, offsetString, HourlyTimingName));
                }
                if (offset >= HourTimeSpan)
                {
                    throw new ElmerioConfigurationException(string.Format(TimingResources.OffsetMustBeLessThanOneHourMessageTemplate, offsetString, HourlyTimingName));
                }
                // Only the offset is used here, not the date or time of startFrom itself. With
                // offset 00:15 the first due time is today at 00:15 UTC, which the constructor
                // rolls forward hour by hour, so runs fall at a quarter past each hour.
                startAt = DateTime.UtcNow.Date.Add(offset);
            }
            var useLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false);

            // The startFrom branch passes false for startFromSpecified, so with local time on the
            // constructor ignores startAt and starts one hour after the current time. The other
            // branch passes true, so StartFrom is recorded as DateTime.MinValue.
            var hourly = !startFromSpecified ? new RecurringTimespanTiming(id, HourTimeSpan, startDateTime, useLocalTime, true) : new RecurringTimespanTiming(id, HourTimeSpan, startAt, useLocalTime, false);
            return hourly;
        }

        /// <summary>
        /// One hour, used both as the recurrence interval and as the exclusive upper bound for the
        /// offset.
        /// </summary>
        private static readonly TimeSpan HourTimeSpan = new TimeSpan(1, 0, 0);
    }
}
