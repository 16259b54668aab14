using System.Xml.Linq;
using Elmerio.Product.EventBroker;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new <see cref="ExpiryTimingDecorator"/>
    /// </summary>
    public sealed class ExpiryTimingDecoratorFactory : ExpiryTimingAttributeBase, ITimingFactory
    {
        /// <summary>
        /// Uses the supplied <see cref="XElement"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="timingElement">The <see cref="XElement"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(XElement timingElement)
        {
            // No null check here; a null element fails when the first attribute is read.
            var id = timingElement.AttributeGuidValue(IdAttributeName);
            var expiry = timingElement.AttributeDateTimeValue(ExpiresAttributeName);
            // This call passes no default value, unlike the other factories.
            var useLocalTime = timingElement.AttributeBooleanValue(LocalTimeAttributeName);
            var generator = new TimingGenerator();
            // The wrapped timing comes from the child element through the general generator.
            var trueTiming = generator.CreateComponent(timingElement.Element(DecoratedTimingElementName));
            return new ExpiryTimingDecorator(id, expiry, trueTiming, useLocalTime);
        }
    }
}
