/*
 * Names the XML element that holds a toggle-scheduler job's enabled flag.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class ToggleSchedulerJobConstants
    {
        internal static readonly XName EnabledName = "enabled";
    }
}
