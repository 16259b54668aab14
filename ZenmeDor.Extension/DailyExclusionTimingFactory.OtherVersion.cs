/*
 * Builds a DailyExclusionTimingDecorator from an XML element. It requires the nested
 * decorated-timing element and at least one exclusion-period child, then reads the id and
 * local-time flag, creates the inner timing through XmlElementPlugInFactory, and only then turns
 * each period child into a DailyExclusionPeriod. Configuration problems throw
 * ElmerioConfigurationException, while an inner timing that cannot be created yields null.
 */
namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Factory that creates instances of <see cref="DailyExclusionTimingDecorator" />.
    /// </summary>
    public class DailyExclusionTimingFactory : DailyExclusionTimingAttributeBase, ITimingFactory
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

            var decoratedTimingElement = factoryInformation.Element(DailyExclusionTimingFactory.DecoratedTimingElementName);
            if (decoratedTimingElement == null)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingElementExceptionMessageTemplate,
                        DailyExclusionTimingFactory.DecoratedTimingElementName));
            }

            // XmlHelper supplies the period children. The count check only proves that one child
            // exists, not that any of them parses.
            var myExclusionPeriods = this.XmlHelper.GetMyChildElements(factoryInformation);
            if ((myExclusionPeriods == null) || (myExclusionPeriods.Count < 1))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingExclusionPeriodsMessageTemplate,
                        factoryInformation));
            }

            var id = factoryInformation.AttributeGuidValue(DailyExclusionTimingFactory.IdAttributeName);

            // Defaults to false when the attribute is absent.
            var useLocalTime = factoryInformation.AttributeBooleanValue(
                DailyExclusionTimingFactory.LocalTimeAttributeName,
                false);

            ITiming decoratedTiming;
            // A failed inner timing returns null instead of throwing, so callers must handle a
            // null timing.
            if (!this.XmlElementPlugInFactory.TryCreatePlugIn(decoratedTimingElement, out decoratedTiming))
            {
                return null;
            }

            var exclusionPeriods = new List<DailyExclusionPeriod>();
            for (var index = 0; index < myExclusionPeriods.Count; index++)
            {
                var myExclusionPeriod = myExclusionPeriods[index];
                DailyExclusionPeriod dailyExclusionPeriod;
                // A child that TryExtractExclusionPeriod rejects is skipped silently. If every
                // child is rejected, the decorator gets an empty list, and its Any check never
                // matches, so no run is ever excluded.
                if (this.TryExtractExclusionPeriod(myExclusionPeriod, out dailyExclusionPeriod))
                {
                    exclusionPeriods.AddIfDoesNotExist(dailyExclusionPeriod);
                }
            }

            return new DailyExclusionTimingDecorator(id, exclusionPeriods, decoratedTiming, useLocalTime);
        }
    }
}
