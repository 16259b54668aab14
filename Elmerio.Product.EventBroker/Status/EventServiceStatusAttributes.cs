using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The names of the status element that the management endpoint's GetStatus returns.
    /// </summary>
    public static class EventServiceStatusAttributes
    {
        /// <summary>
        /// The root element; it carries the operation engine's change id and state.
        /// </summary>
        public static readonly XName EventServiceElementName = "EventService";

        /// <summary>
        /// The element holding one OperationList element per operation list.
        /// </summary>
        public static readonly XName OperationListsElementName = "OperationLists";
    }
}
