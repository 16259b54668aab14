/*
 * Maps the Never name to a NeverTiming; the element is never read, so even a null element works.
 */
using System.Xml.Linq;

namespace ZenmeDor
{
    public sealed class NeverTimingFactory : ITimingFactory
    {
        public const string NeverTimingFactoryName = "Never";

        public ITiming CreateComponent(XElement timingElement)
        {
            return new NeverTiming();
        }
    }
}
