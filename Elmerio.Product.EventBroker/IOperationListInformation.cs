/*
 * Full operation list definition: the basic fields, plus a check operation with a flag saying
 * whether one exists, the operations, a schedule, XML configuration, an enabled flag, and two
 * lists of group ids.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListInformation : IBasicOperationListInformation
    {
        bool HasCheckOperation { get; }
        ICheckOperationConfigurationInformation CheckOperation { get; set; }
        /// <summary>
        /// Operations are held as a tree, which matches the repository's next and child placement
        /// methods.
        /// </summary>
        ITree<IOperationConfigurationInformation> Operations { get; set; }
        IOperationListSchedule Schedule { get; }
        XElement XmlConfiguration { get; }
        bool Enabled { get; set; }
        IList<Guid> Groups { get; }
        IList<Guid> TriggerGroups { get; }
    }
}
