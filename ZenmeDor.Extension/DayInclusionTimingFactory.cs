/*
 * Builds a day-inclusion decorator from an XML timing element. It reads the id, a comma-separated
 * list of weekday names and an optional local-time flag that defaults to false. A new
 * TimingGenerator builds the wrapped timing from a child element. Missing or unparseable days
 * raise ElmerioConfigurationException, and a null element raises ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new <see cref="DayInclusionTimingDecorator"/>
    /// </summary>
    public class DayInclusionTimingFactory : DayInclusionAttributeBase, ITimingFactory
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
            var incDaysAttribute = factoryInformation.Attribute(InclusionDaysAttributeName);
            // The attribute must be present, but its value may be empty.
            if (incDaysAttribute == null)
            {
                throw new ElmerioConfigurationException(string.Format(TimingResources.MissingAttributeExceptionMessageTemplate, InclusionDaysAttributeName, Environment.NewLine, factoryInformation));
            }
            // The inclusion decorator treats any day missing from this list as excluded, so an
            // empty value blocks the inner timing on every day; duplicate names are harmless
            // because membership is tested with Contains.
            var incDaysString = incDaysAttribute.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var daysOfWeek = new List<DayOfWeek>();
            var useLocalTime = factoryInformation.AttributeBooleanValue(LocalTimeAttributeName, false);
            foreach (var day in incDaysString)
            {
                try
                {
                    daysOfWeek.Add(day.ConvertToEnum<DayOfWeek>());
                }
                catch (ArgumentException)
                {
                    // Wraps the ArgumentException from ConvertToEnum with the rejected text and
                    // the attribute name.
                    throw new ElmerioConfigurationException(string.Format(TimingResources.DayValueNotValidException, day, InclusionDaysAttributeName));
                }
            }
            var generator = new TimingGenerator();
            var innerTiming = generator.CreateComponent(factoryInformation.Element(DecoratedTimingElementName));
            // The inner timing is passed as built, whatever its type.
            return new DayInclusionTimingDecorator(id, daysOfWeek, innerTiming, useLocalTime);
        }
        #endregion
    }
}
