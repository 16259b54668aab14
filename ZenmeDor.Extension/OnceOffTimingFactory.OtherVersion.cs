namespace ZenmeDor.Extension
{
    using System;
    using System.Xml.Linq;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Factory that creates instances of <see cref="OnceOffTiming" />.
    /// </summary>
    public class OnceOffTimingFactory : OnceOffTimingAttributeBase, ITimingFactory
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

            DateTime timingDateTimeValue;
            // A missing attribute becomes an empty string, which fails to parse and is reported as
            // a missing attribute.
            if (!DateTime.TryParse(
                    factoryInformation.AttributeValue(OnceOffTimingFactory.TimingDateTimeAttributeName, String.Empty),
                    out timingDateTimeValue))
            {
                throw new ElmerioConfigurationException(
                    String.Format(
                        TimingResources.MissingAttributeExceptionMessageTemplate,
                        OnceOffTimingFactory.TimingDateTimeAttributeName,
                        factoryInformation));
            }

            var id = factoryInformation.AttributeGuidValue(OnceOffTimingFactory.IdAttributeName);

            var useLocalTime = factoryInformation.AttributeBooleanValue(
                OnceOffTimingFactory.LocalTimeAttributeName,
                false);

            // The parsed value is passed as given, and useLocalTime says which clock it is
            // compared with.
            return new OnceOffTiming(id, timingDateTimeValue, useLocalTime);
        }
    }
}
