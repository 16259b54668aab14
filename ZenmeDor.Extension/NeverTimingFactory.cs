using System.Xml.Linq;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new <see cref="NeverTiming"/>
    /// </summary>
    public sealed class NeverTimingFactory : NeverTimingAttributeBase, ITimingFactory
    {
        /// <summary>
        /// Uses the supplied <see cref="XElement"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="timingElement">The <see cref="XElement"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(XElement timingElement)
        {
            // The id attribute is the only thing read from the element.
            var id = timingElement.AttributeGuidValue(IdAttributeName);
            return new NeverTiming(id);
        }
    }
}
