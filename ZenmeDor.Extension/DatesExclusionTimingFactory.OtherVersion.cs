/*
 * Turns an XML element into a DatesExclusionTimingDecorator. It reads the id, requires a
 * decorated-timing child and at least one exclusion-period child, and reads the local-time flag.
 * It then builds the inner timing through XmlElementPlugInFactory and only after that parses the
 * period children. Missing parts throw ElmerioConfigurationException, and an inner timing that
 * cannot be created makes the method return null.
 */
namespace ZenmeDor.Extension
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Factory that creates instances of <see cref="DatesExclusionTimingDecorator" />.
    /// </summary>
    public class DatesExclusionTimingFactory : DatesExclusionTimingAttributeBase, ITimingFactory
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

            var id = factoryInformation.AttributeGuidValue(DatesExclusionTimingFactory.IdAttributeName);

            var decoratedTimingElement = factoryInformation.Element(DatesExclusionTimingFactory.DecoratedTimingElementName);
            if (decoratedTimingElement == null)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingElementExceptionMessageTemplate,
                        DatesExclusionTimingFactory.DecoratedTimingElementName));
            }

            // These are raw XML children; the parsed periods go into exclusionPeriodsCollection
            // below. The count check therefore sees children, not valid periods.
            var exclusionPeriods = this.XmlHelper.GetMyChildElements(factoryInformation);
            if ((exclusionPeriods == null) || (exclusionPeriods.Count < 1))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingExclusionPeriodsMessageTemplate,
                        factoryInformation));
            }

            var useLocalTime = factoryInformation.AttributeBooleanValue(
                DatesExclusionTimingFactory.LocalTimeAttributeName,
                false);

            ITiming decoratedTiming;
            // When this returns null, no period child has been parsed at all.
            if (!this.XmlElementPlugInFactory.TryCreatePlugIn(decoratedTimingElement, out decoratedTiming))
            {
                return null;
            }

            // Periods are gathered in a DatesExclusionPeriodCollection, and its Periods are handed
            // to the decorator. Children that TryExtractExclusionPeriod rejects are dropped
            // without error.
            var exclusionPeriodsCollection = new DatesExclusionPeriodCollection();
            for (var index = 0; index < exclusionPeriods.Count; index++)
            {
                var exclusionPeriod = exclusionPeriods[index];
                DatesExclusionPeriod datesExclusionPeriod;
                if (this.TryExtractExclusionPeriod(exclusionPeriod, out datesExclusionPeriod))
                {
                    exclusionPeriodsCollection.AddIfDoesNotExist(datesExclusionPeriod);
                }
            }

            // Each period matches whole dates with both ends inclusive, because the decorator
            // compares runToCheck.Date against StartDate and EndDate.
            return new DatesExclusionTimingDecorator(id, exclusionPeriodsCollection.Periods, decoratedTiming, useLocalTime);
        }
    }
}
