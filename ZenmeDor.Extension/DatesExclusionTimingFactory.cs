/*
 * Reads a dates exclusion decorator's settings from an XML element, checks them, and wraps a
 * timing built from a nested element in a DatesExclusionTimingDecorator. PopulateExclusionPeriods
 * turns each exclusion period element into a DatesExclusionPeriod, in document order, and throws a
 * configuration exception at the first element with a missing, empty or unparsable date, or an end
 * before its start. CreateComponent then rejects an empty list and overlapping ranges, builds the
 * wrapped timing through TimingGenerator, and refuses a wrapped timing that is itself a dates
 * exclusion decorator. The checked list is handed to the decorator as its period sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a dates exclusion decorator from XML, with the same element layout as the daily
    /// exclusion factory but holding dates.
    /// </summary>
    public class DatesExclusionTimingFactory : DatesExclusionAttributeBase, ITimingFactory
    {
        #region ITimingFactory Methods

        /// <summary>
        /// Checks run in a fixed order, so only the first problem is reported: period contents,
        /// then an empty list, then overlap, then the wrapped timing.
        /// </summary>
        public ITiming CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            Guid key = factoryInformation.AttributeGuidValue(IdAttributeName);

            #region Exclusion Periods

            XElement exclusionPeriodsElement = factoryInformation.Element(ExclusionPeriodsElementName);
            List<DatesExclusionPeriod> exclusionPeriods = new List<DatesExclusionPeriod>();
            // A missing element and an empty one give the same message, as both leave nothing to
            // exclude.
            if (exclusionPeriodsElement == null)
            {
                throw new ElmerioConfigurationException(
                  String.Format(TimingResources.MissingExclusionPeriodsMessageTemplate,
                                DatesExclusionTimingName));
            }

            // Only direct children with the period element name are read; other children are
            // ignored.
            var exclusionPeriodElements = exclusionPeriodsElement.Elements(ExclusionPeriodElementName);

            // The list is filled in place; any exception thrown while filling it leaves this
            // method before the emptiness check.
            PopulateExclusionPeriods(exclusionPeriodElements, exclusionPeriods);

            if (exclusionPeriods.Count == 0)
            {
                throw new ElmerioConfigurationException(
                  String.Format(TimingResources.MissingExclusionPeriodsMessageTemplate,
                                DatesExclusionTimingName));
            }

            bool useLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false);

            // Overlapping date ranges are rejected at load time rather than merged.
            if (CheckExclusionsForOverlap(exclusionPeriods))
            {
                // The message names the first two periods found to overlap.
                var overlap = exclusionPeriods.SelectMany(one => exclusionPeriods, (one, two) => new[] { one, two })
                    .First(pair => CheckExclusionsForOverlap(pair));
                // Example: with A from the 1st to the 10th and B from the 5th to the 15th, the
                // pair (A, A) is not flagged, then (A, B) is, because B starts inside A; the
                // message shows A's range, then B's.
                throw new ElmerioConfigurationException(
                  String.Format(TimingResources.ExclusionPeriodsOverlapMessageTemplate,
                                overlap[0].StartDate.ToShortDateString() + " - " + overlap[0].EndDate.ToShortDateString(),
                                overlap[1].StartDate.ToShortDateString() + " - " + overlap[1].EndDate.ToShortDateString()));
            }
            #endregion

            #region Timing
            XElement decoratedTimingElement = factoryInformation.Element(DecoratedTimingElementName);
            // The wrapped timing is built only after every period check passes, so a period error
            // is reported even when the nested timing is also invalid.
            ITiming timing = new TimingGenerator().CreateComponent(decoratedTimingElement);

            // Only one level of the same wrapper is rejected; another decorator type wrapping this
            // one is not checked here.
            if (timing is DatesExclusionTimingDecorator)
            {
                // The message names this decorator type, the key of the nested decorator and the
                // key of the timing that decorator wraps.
                throw new ElmerioConfigurationException(
                                String.Format(TimingResources.CannotSelfDecorateMessageTemplate,
                                DatesExclusionTimingName, timing.Key, ((TimingDecoratorBase)timing).Timing.Key));
            }
            #endregion

            // The same list object becomes the decorator's period sequence, so the decorator keeps
            // the periods in document order.
            DatesExclusionTimingDecorator timingDecorator = new DatesExclusionTimingDecorator(key, exclusionPeriods, timing, useLocalTime);

            return timingDecorator;
        }

        #endregion

        private static void PopulateExclusionPeriods(IEnumerable<XElement> exclusionPeriodElements, List<DatesExclusionPeriod> exclusionPeriods)
        {
            // An empty sequence leaves the list unchanged, which CreateComponent then reports as
            // missing periods.
            foreach (XElement exclusionPeriodElement in exclusionPeriodElements)
            {
                var startAttribute = exclusionPeriodElement.Attribute(ExclusionStartAttributeName);
                if (startAttribute == null)
                {
                    // The offending element is passed to the message template after a line break,
                    // so the message can show the faulty entry.
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeExceptionMessageTemplate, ExclusionStartAttributeName, Environment.NewLine, exclusionPeriodElement));
                }

                var finishAttribute = exclusionPeriodElement.Attribute(ExclusionFinishAttributeName);
                if (finishAttribute == null)
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeExceptionMessageTemplate, ExclusionFinishAttributeName, Environment.NewLine, exclusionPeriodElement));
                }

                string startValue = startAttribute.Value;
                string finishValue = finishAttribute.Value;

                // An attribute that is present but empty gets past the null checks above and is
                // caught here.
                if (String.IsNullOrEmpty(startValue))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeValueTemplate, ExclusionStartAttributeName, DatesExclusionTimingName));
                }

                if (String.IsNullOrEmpty(finishValue))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.MissingAttributeValueTemplate, ExclusionFinishAttributeName, DatesExclusionTimingName));
                }

                DateTime startTimePeriod;
                // The dates are parsed with the current culture, so the same text may read
                // differently on another machine.
                if (!DateTime.TryParse(startValue, out startTimePeriod))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.ExclusionTimeNotValidTimeMessageTemplate, startValue, ExclusionStartAttributeName));
                }

                DateTime finishTimePeriod;
                if (!DateTime.TryParse(finishValue, out finishTimePeriod))
                {
                    throw new ElmerioConfigurationException(String.Format(TimingResources.ExclusionTimeNotValidTimeMessageTemplate, finishValue, ExclusionFinishAttributeName));
                }

                // Equal start and end is allowed and excludes that single day.
                if (finishTimePeriod < startTimePeriod)
                {
                    // Unlike the parse errors, this message is given the two attribute names, not
                    // the values.
                    throw new ElmerioConfigurationException(String.Format(TimingResources.ExclusionTimeNotValidTimeMessageTemplate, ExclusionStartAttributeName, ExclusionFinishAttributeName));
                }

                // Periods are added without sorting, and nothing later sorts them before the
                // overlap check or in the decorator.
                exclusionPeriods.Add(
                        new DatesExclusionPeriod
                        {
                            StartDate = startTimePeriod,
                            EndDate = finishTimePeriod
                        }); 
            }
        }

        /// <summary>
        /// True when one range's start or end lies strictly inside another. Ranges that share an
        /// end day, or are identical, are not flagged, although both would exclude the shared day.
        /// </summary>
        private static bool CheckExclusionsForOverlap(IEnumerable<DatesExclusionPeriod> exclusionPeriods)
        {
            // Every ordered pair is compared, so either range of a pair may supply the edge that
            // lies inside the other. Example: the 1st to the 10th and the 3rd to the 4th are
            // flagged, because the 3rd lies strictly between the 1st and the 10th.
            return exclusionPeriods.Any(period =>
                                        exclusionPeriods.Any(
                                            joinPeriod =>
                                            !joinPeriod.Equals(period) &&
                                            joinPeriod.StartDate > period.StartDate &&
                                            joinPeriod.StartDate < period.EndDate ||
                                            joinPeriod.EndDate > period.StartDate &&
                                            joinPeriod.EndDate < period.EndDate));
        }
    }
}
