/*
 * Creates a DayInclusionTimingDecorator from an XML element. The decorated-timing child is
 * required first, then the id and local-time flag are read. The inclusion-days attribute is split
 * into day names, and each name is converted to a DayOfWeek. The inner timing is built last, so
 * day-name errors throw before any plug-in is created, and a failed plug-in creation returns null.
 */
namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Factory that creates instances of <see cref="DayInclusionTimingDecorator" />.
    /// </summary>
    public class DayInclusionTimingFactory : DayInclusionTimingFactoryAttributeBase, ITimingFactory
    {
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

            var decoratedTimingElement = factoryInformation.Element(DayInclusionTimingFactory.DecoratedTimingElementName);
            if (decoratedTimingElement == null)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingElementExceptionMessageTemplate,
                        DayInclusionTimingFactory.DecoratedTimingElementName));
            }

            var id = factoryInformation.AttributeGuidValue(DayInclusionTimingFactory.IdAttributeName);

            var useLocalTime = factoryInformation.AttributeBooleanValue(
                DayInclusionTimingFactory.LocalTimeAttributeName,
                false);

            // A missing attribute and an empty value both leave inclusionDaysNodeValue empty and
            // reach the same exception.
            var inclusionDaysNode = factoryInformation.Attribute(
                    DayInclusionTimingFactory.InclusionDaysAttributeName);

            var inclusionDaysNodeValue = String.Empty;
            if (inclusionDaysNode != null)
            {
                inclusionDaysNodeValue = inclusionDaysNode.Value;
            }

            if (String.IsNullOrEmpty(inclusionDaysNodeValue))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        DayInclusionTimingFactory.InclusionDaysValueEmpty,
                        factoryInformation));
            }

            // If the value holds only delimiters, this list stays empty, and the decorator's
            // CheckTimingDueBase can then never return true.
            var inclusiveDays = new List<DayOfWeek>();
            // The value is lower-cased before splitting, so ConvertToEnum always receives
            // lower-case text. RemoveEmptyEntries drops the empty pieces between adjacent
            // delimiters.
            var daysToInclusivelyParse = inclusionDaysNodeValue.ToLower().Split(
                    DayInclusionTimingFactory.DayOfWeekDelimiter,
                    StringSplitOptions.RemoveEmptyEntries);
            for (var index = 0; index < daysToInclusivelyParse.Length; index++)
            {
                var dayOfWeek = daysToInclusivelyParse[index];

                DayOfWeek dayOfWeekResult;
                try
                {
                    // Any name that ConvertToEnum rejects with an ArgumentException stops the
                    // whole build. A day listed twice is added twice, because List.Add does no
                    // de-duplication.
                    dayOfWeekResult = dayOfWeek.ConvertToEnum<DayOfWeek>();
                }
                catch (ArgumentException)
                {
                    throw new ElmerioConfigurationException(
                        String.Format(
                            TimingResources.TimeOfDayMustBePopulatedMessageTemplate,
                            DayInclusionTimingFactory.DayOfWeekAttributeName));
                }

                inclusiveDays.Add(dayOfWeekResult);
            }

            ITiming decoratedTiming;
            if (!this.XmlElementPlugInFactory.TryCreatePlugIn(decoratedTimingElement, out decoratedTiming))
            {
                return null;
            }

            // The decorator reports due only when the current day is in this list and the inner
            // timing is also due. Because of the && order, the inner timing is not asked on other
            // days.
            return new DayInclusionTimingDecorator(id, inclusiveDays, decoratedTiming, useLocalTime);
        }
    }
}
