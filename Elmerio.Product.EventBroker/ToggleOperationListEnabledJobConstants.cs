/*
 * Names the XML element that holds a toggle-operation-list job's enabled flag.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class ToggleOperationListEnabledJobConstants
    {
        internal static readonly XName EnabledName = "enabled";
    }
}
