/*
 * Builds a day-exclusion decorator from an XML timing element. It reads the id, a comma-separated
 * list of weekday names and an optional local-time flag. It then builds the wrapped timing from a
 * child element through a new TimingGenerator and refuses to wrap another day-exclusion decorator
 * directly. Configuration problems surface as ElmerioConfigurationException, and a null element as
 * ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new <see cref="DayExclusionTimingDecorator"/>
    /// </summary>
    public class DayExclusionTimingFactory : DayExclusionAttributeBase, ITimingFactory
    {
        #region IPlugInFactory<ITiming,XElement> Members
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
            var excDaysAttribute = factoryInformation.Attribute(ExclusionDaysAttributeName);
            // The attribute itself must exist, but its value may be empty, which gives an empty
            // day list.
            if (excDaysAttribute == null)
            {
                throw new ElmerioConfigurationException(string.Format(TimingResources.MissingAttributeExceptionMessageTemplate, ExclusionDaysAttributeName, Environment.NewLine, factoryInformation));
            }
            // Empty entries are dropped, so "Monday,,Friday" yields two names; entries are not
            // trimmed here and duplicates are kept.
            var excDaysString = excDaysAttribute.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var daysOfWeek = new List<DayOfWeek>();
            // Local time defaults to false when the attribute is absent.
            var useLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false);
            foreach (var day in excDaysString)
            {
                try
                {
                    daysOfWeek.Add(day.ConvertToEnum<DayOfWeek>());
                }
                catch (ArgumentException)
                {
                    // A name that ConvertToEnum rejects with ArgumentException is reported with
                    // the offending text and the attribute name; other exception types propagate
                    // unchanged.
                    throw new ElmerioConfigurationException(string.Format(TimingResources.DayValueNotValidException, day, ExclusionDaysAttributeName));
                }
            }
            var generator = new TimingGenerator();
            var innerTiming = generator.CreateComponent(factoryInformation.Element(DecoratedTimingElementName));
            // Only the immediate inner timing is tested. The message reads that decorator's key
            // and, through a cast to TimingDecoratorBase, the key of the timing it wraps.
            if (innerTiming is DayExclusionTimingDecorator)
            {
                throw new ElmerioConfigurationException(string.Format(TimingResources.CannotSelfDecorateMessageTemplate, DayExclusionTimingName, innerTiming.Key, ((TimingDecoratorBase)innerTiming).Timing.Key));
            }
            return new DayExclusionTimingDecorator(id, daysOfWeek, innerTiming, useLocalTime);
        }
        #endregion
    }
}
