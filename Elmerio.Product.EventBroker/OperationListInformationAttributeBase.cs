/*
 * Central XML names for the operation list format, shared by the factory that reads an
 * OperationList element, the adapter that writes one and the tree factory that reads its
 * operations. Reading and writing agree because all of them take their names from here.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public partial class OperationListInformationAttributeBase
    {
        protected static readonly XName OperationListConfigurationsElementName = "OperationListConfigurations";

        protected static readonly XName OperationListElementName = "OperationList";

        /// <summary>
        /// Attribute names are lower camel case while element names are Pascal case; XName
        /// comparison is case-sensitive, so "Id" would not match "id".
        /// </summary>
        protected static readonly XName OperationListIdAttribute = "id";

        protected static readonly XName OperationListNameAttribute = "name";

        protected static readonly XName RunOnStartupAttribute = "runOnStartup";

        protected static readonly XName CommentElementName = "Comment";

        protected static readonly XName SchedulesElementName = "Schedules";

        protected static readonly XName ExtendedElementName = "Extended";

        protected static readonly XName GroupsElementsName = "Groups";

        protected static readonly XName TriggerGroupsElementsName = "TriggerGroups";

        protected static readonly XName TimingElementName = "Timing";

        protected static readonly XName QueueMissedAttribute = "queueMissed";

        protected static readonly XName EnabledAttribute = "enabled";

        protected static readonly XName CheckOperationElementName = "CheckOperation";

        /// <summary>
        /// Wraps a list of Operation elements, both directly under OperationList and nested inside
        /// an Operation to hold its children.
        /// </summary>
        protected static readonly XName OperationsElementName = "Operations";

        protected static readonly XName OperationElementName = "Operation";
    }
}
