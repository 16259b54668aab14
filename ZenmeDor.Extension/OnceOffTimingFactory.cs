using System.Xml.Linq;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Builds a new <see cref="OnceOffTiming"/>
    /// </summary>
    public sealed class OnceOffTimingFactory : OnceOffTimingAttributeBase, ITimingFactory
    {
        /// <summary>
        /// Uses the supplied <see cref="XElement"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="timingElement">The <see cref="XElement"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(XElement timingElement)
        {
            var id = timingElement.AttributeGuidValue(IdAttributeName);
            // The perform time is taken from the start attribute and has no default.
            var time = timingElement.AttributeDateTimeValue(StartFromAttributeName);

            return new OnceOffTiming(id, time);
        }
    }
}
