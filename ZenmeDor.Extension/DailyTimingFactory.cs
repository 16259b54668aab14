/*
 * Reads a daily timing's settings from an XML element and builds a DailyTiming from them. The
 * time-of-day attribute must be present, non-empty, parse as a TimeSpan, and lie from zero up to
 * but not including one day; each failed check throws a configuration exception naming the
 * attribute or value. The id, local time flag, day count and optional start date are read through
 * the attribute helpers. A start date, when given, selects the DailyTiming constructor that counts
 * run days from that date.
 */
using System;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    public class DailyTimingFactory : DailyTimingAttributeBase, ITimingFactory
    {
        #region ITimingFactory

        /// <summary>
        /// The time of day must be less than this.
        /// </summary>
        private static readonly TimeSpan DayTimeSpan = new TimeSpan(1, 0, 0, 0);
        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }
            Guid key = factoryInformation.AttributeGuidValue(IdAttributeName);

            #region Offset

            XAttribute timeOfDayAttribute = factoryInformation.Attribute(TimeOfDayAttributeName);
            // A missing attribute and a present but empty one get different messages; only the
            // missing case passes the whole element to the message template.
            if (timeOfDayAttribute == null)
            {
                throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeExceptionMessageTemplate, TimeOfDayAttributeName, Environment.NewLine, factoryInformation));
            }

            string timeOfDayString = timeOfDayAttribute.Value;
            if (String.IsNullOrEmpty(timeOfDayString))
            {
                throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeValueTemplate, TimeOfDayAttributeName, DailyTimingName));
            }

            TimeSpan timeOfDay;
            // A value such as 1.02:00 parses as one day and two hours, so parsing alone does not
            // bound the value; the range checks below do.
            if (!TimeSpan.TryParse(timeOfDayString, out timeOfDay))
            {
                throw new ElmerioConfigurationException(String.Format(TimingResources.TimingOffsetNotValidTimeSpan, timeOfDayString, DailyTimingName));
            }

            // Zero passes this check, as does the DailyTiming constructor: a run at midnight.
            if (timeOfDay < TimeSpan.Zero)
            {
                throw new ElmerioConfigurationException(String.Format(TimingResources.OffsetMustBeNonNegativeErrorMessageTemplate, timeOfDayString, DailyTimingName));
            }

            // Example: 23:59 passes, while 1.00:00 equals DayTimeSpan and is rejected, so every
            // accepted time falls on the day it is added to.
            if (timeOfDay >= DayTimeSpan)
            {
                throw new ElmerioConfigurationException(String.Format(TimingResources.OffsetMustBeLessThanOneDayMessageTemplate, timeOfDayString, DailyTimingName));
            }

            #endregion

            // An absent start date gives MinValue, which selects the constructor counting from
            // today.
            DateTime startFrom = factoryInformation.AttributeDateTimeValue(StartFromAttributeName, DateTime.MinValue);

            bool useLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false);

            // Defaults to one day when the attribute is absent; the value is not checked for range
            // here.
            int numberOfDays = factoryInformation.AttributeIntegerValue(NumberOfDaysAttributeName, 1);

            if (!startFrom.Equals(DateTime.MinValue))
            {
                // The day count reaches the constructor unchecked, so a value below one is
                // rejected there with an ArgumentOutOfRangeException rather than a configuration
                // exception.
                return new DailyTiming(key, timeOfDay, numberOfDays, useLocalTime, startFrom);
            }

            return new DailyTiming(key, timeOfDay, numberOfDays, useLocalTime);
        }
        #endregion
    }
}
