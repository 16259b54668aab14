/*
 * Builds a DailyExclusionTimingDecorator from an XML configuration element and rejects bad
 * configuration with ElmerioConfigurationException. CreateComponent reads the key and the
 * local-time flag. It hands each exclusion period element to PopulateExclusionPeriods for parsing
 * and checking, and uses CheckExclusionsForOverlap to refuse overlapping windows. It builds the
 * decorated timing from a nested element through TimingGenerator. Every period must parse, and at
 * least one must exist, before the decorator is constructed, and the built timing may not itself
 * be a daily exclusion decorator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    public class DailyExclusionTimingFactory : DailyExclusionAttributeBase, ITimingFactory
    {
        #region ITimingFactory Methods

        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            // The key comes from the id attribute through the AttributeGuidValue extension.
            Guid key = factoryInformation.AttributeGuidValue(IdAttributeName);

            #region Exclusion Periods

            XElement exclusionPeriodsElement = factoryInformation.Element(ExclusionPeriodsElementName);
            List<DailyExclusionPeriod> exclusionPeriods = new List<DailyExclusionPeriod>();
            // A missing container element and a container with no period elements both raise the
            // same error.
            if (exclusionPeriodsElement == null)
            {
                throw new ElmerioConfigurationException(
                  String.Format(TimingResources.MissingExclusionPeriodsMessageTemplate,
                                DailyExclusionTimingName));
            }

            var exclusionPeriodElements = exclusionPeriodsElement.Elements(ExclusionPeriodElementName);

            // Parsing stops at the first invalid period, because PopulateExclusionPeriods throws
            // rather than skipping it.
            PopulateExclusionPeriods(exclusionPeriodElements, exclusionPeriods);

            if (exclusionPeriods.Count == 0)
            {
                throw new ElmerioConfigurationException(
                  String.Format(TimingResources.MissingExclusionPeriodsMessageTemplate,
                                DailyExclusionTimingName));
            }

            // Overlap is judged on times only. The days each period applies to are not compared,
            // so a Monday 09:00 to 12:00 window and a Friday 11:00 to 13:00 window are still
            // refused.
            if (CheckExclusionsForOverlap(exclusionPeriods))
            {
                // The message names the first two periods found to overlap.
                var overlap = exclusionPeriods.SelectMany(one => exclusionPeriods, (one, two) => new[] { one, two })
                    .First(pair => CheckExclusionsForOverlap(pair));
                throw new ElmerioConfigurationException(
                  String.Format(TimingResources.ExclusionPeriodsOverlapMessageTemplate,
                                overlap[0].StartTime + " - " + overlap[0].FinishTime, overlap[1].StartTime + " - " + overlap[1].FinishTime));
            }

            #endregion

            // The local-time flag defaults to false when the attribute is absent, so the decorator
            // then reads the clock in UTC.
            bool useLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false);

            #region Timing
            XElement decoratedTimingElement = factoryInformation.Element(DecoratedTimingElementName);
            // The nested element that describes the wrapped timing is turned into a timing by
            // TimingGenerator.
            ITiming timing = new TimingGenerator().CreateComponent(decoratedTimingElement);

            // Only the type of the timing built here is checked. The message names that timing's
            // key and the key of the timing it wraps, read through TimingDecoratorBase.
            if (timing is DailyExclusionTimingDecorator)
            {
                throw new ElmerioConfigurationException(
                                String.Format(TimingResources.CannotSelfDecorateMessageTemplate,
                                DailyExclusionTimingName, timing.Key, ((TimingDecoratorBase)timing).Timing.Key));
            }
            #endregion

            DailyExclusionTimingDecorator timingDecorator = 
                new DailyExclusionTimingDecorator(key, exclusionPeriods, timing, useLocalTime);

            return timingDecorator;
        }

        #endregion

        /// <summary>
        /// Parses each period element into a DailyExclusionPeriod added to the caller's list, and
        /// throws ElmerioConfigurationException on the first problem. Checks run in this order:
        /// start attribute present, finish attribute present, each listed day valid, start and
        /// finish not empty, both parse as TimeSpan, finish not before start.
        /// </summary>
        private static void PopulateExclusionPeriods(IEnumerable<XElement> exclusionPeriodElements, List<DailyExclusionPeriod> exclusionPeriods)
        {
            foreach (XElement exclusionPeriodElement in exclusionPeriodElements)
            {
                var startAttribute = exclusionPeriodElement.Attribute(ExclusionStartAttributeName);
                if (startAttribute == null)
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeExceptionMessageTemplate, ExclusionStartAttributeName, Environment.NewLine, exclusionPeriodElement));
                }

                var finishAttribute = exclusionPeriodElement.Attribute(ExclusionFinishAttributeName);
                if (finishAttribute == null)
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeExceptionMessageTemplate, ExclusionFinishAttributeName, Environment.NewLine, exclusionPeriodElement));
                }

                string startValue = startAttribute.Value;
                string finishValue = finishAttribute.Value;
                // Days are a comma-separated list with empty entries dropped. So "Monday,,Friday"
                // gives two days, and an absent or empty attribute gives none, which the decorator
                // treats as every day.
                string[] daysExclusionApplies = exclusionPeriodElement.AttributeValue(DaysExclusionAppliesAttributeName, String.Empty).Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                List<DayOfWeek> daysExclusionAppliesToList = new List<DayOfWeek>();
                foreach (string dayString in daysExclusionApplies)
                {
                    // A day name that ConvertToEnum rejects with ArgumentException is reported as
                    // a configuration error naming the bad value.
                    try
                    {
                        daysExclusionAppliesToList.Add(dayString.ConvertToEnum<DayOfWeek>());
                    }
                    catch (ArgumentException)
                    {
                        throw new ElmerioConfigurationException(String.Format(TimingResources.DayValueNotValidException, dayString, DaysExclusionAppliesAttributeName));
                    }
                }


                if (String.IsNullOrEmpty(startValue))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeValueTemplate, ExclusionStartAttributeName, DailyExclusionTimingName));
                }

                if (String.IsNullOrEmpty(finishValue))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeValueTemplate, ExclusionFinishAttributeName, DailyExclusionTimingName));
                }

                TimeSpan startTimePeriod;
                if (!TimeSpan.TryParse(startValue, out startTimePeriod))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.ExclusionTimeNotValidTimeMessageTemplate, startValue, ExclusionStartAttributeName));
                }

                TimeSpan finishTimePeriod;
                if (!TimeSpan.TryParse(finishValue, out finishTimePeriod))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.ExclusionTimeNotValidTimeMessageTemplate, finishValue, ExclusionFinishAttributeName));
                }

                // Equal start and finish times pass. A finish earlier than the start is refused,
                // so a window such as 22:00 to 02:00 that crosses midnight cannot be configured.
                if (finishTimePeriod < startTimePeriod)
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.ExclusionTimeNotValidTimeMessageTemplate, ExclusionStartAttributeName, ExclusionFinishAttributeName));
                }

                exclusionPeriods.Add(
                        new DailyExclusionPeriod
                        {
                            StartTime = startTimePeriod,
                            FinishTime = finishTimePeriod,
                            DaysExclusionApplies = daysExclusionAppliesToList
                        }); 
            }
        }

        /// <summary>
        /// Returns true when, for some two periods, the second's start lies strictly inside the
        /// first's range or the second's finish does. Example: 09:00 to 12:00 and 11:00 to 13:00
        /// overlap because 11:00 is inside the first, while 09:00 to 12:00 and 12:00 to 13:00 only
        /// touch and pass. Every ordering of the two is tried, so a window that wholly contains
        /// another, such as 08:00 to 13:00 around 09:00 to 12:00, is also caught.
        /// </summary>
        private static bool CheckExclusionsForOverlap(IEnumerable<DailyExclusionPeriod> exclusionPeriods)
        {
            return exclusionPeriods.Any(period =>
                                        exclusionPeriods.Any(
                                            joinPeriod =>
                                            !joinPeriod.Equals(period) &&
                                            joinPeriod.StartTime > period.StartTime &&
                                            joinPeriod.StartTime < period.FinishTime ||
                                            joinPeriod.FinishTime > period.StartTime &&
                                            joinPeriod.FinishTime < period.FinishTime));
        }
    }
}
