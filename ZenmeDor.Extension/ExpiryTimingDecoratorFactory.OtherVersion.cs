/*
 * Builds an ExpiryTimingDecorator from an XML element. A decorated-timing child and a parseable
 * timing date-time attribute are required. Then the id and local-time flag are read and the inner
 * timing is created through XmlElementPlugInFactory. Configuration problems throw
 * ElmerioConfigurationException, while an inner timing that cannot be created gives null.
 */
namespace ZenmeDor.Extension
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Factory that creates instances of <see cref="ExpiryTimingDecorator" />.
    /// </summary>
    public class ExpiryTimingDecoratorFactory : ExpiryTimingDecoratorFactoryAttributeBase, ITimingFactory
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

            var decoratedTimingElement = factoryInformation.Element(ExpiryTimingDecoratorFactory.DecoratedTimingElementName);
            if (decoratedTimingElement == null)
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingElementExceptionMessageTemplate,
                        ExpiryTimingDecoratorFactory.DecoratedTimingElementName));
            }

            DateTime timingDateTimeValue;
            // A missing attribute becomes an empty string, which DateTime.TryParse rejects, so
            // absent and malformed values both end in the missing-attribute exception. Parsing
            // follows the machine's current culture, so the day and month order written in the XML
            // is read according to that culture.
            if (!DateTime.TryParse(
                    factoryInformation.AttributeValue(ExpiryTimingDecoratorFactory.TimingDateTimeAttributeName, String.Empty),
                    out timingDateTimeValue))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingAttributeExceptionMessageTemplate,
                        ExpiryTimingDecoratorFactory.TimingDateTimeAttributeName,
                        factoryInformation));
            }

            var id = factoryInformation.AttributeGuidValue(ExpiryTimingDecoratorFactory.IdAttributeName);

            var useLocalTime = factoryInformation.AttributeBooleanValue(
                ExpiryTimingDecoratorFactory.LocalTimeAttributeName,
                false);

            ITiming decoratedTiming;
            // The plug-in is created only after the date is validated, so a bad date throws before
            // any inner timing exists.
            if (!this.XmlElementPlugInFactory.TryCreatePlugIn(decoratedTimingElement, out decoratedTiming))
            {
                return null;
            }

            return new ExpiryTimingDecorator(id, timingDateTimeValue, decoratedTiming, useLocalTime);
        }
    }
}
