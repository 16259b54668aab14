using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationListInformation : OperationListInformationAttributeBase, IOperationListInformation
    {
        #region Fields

        private ICheckOperationConfigurationInformation _CheckOperation;

        private ITree<IOperationConfigurationInformation> _Operations = new Tree<IOperationConfigurationInformation>();

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListInformation" /> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <param name="name">The name.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="schedule">The schedule.</param>
        /// <param name="queueMissed">if set to <c>true</c> [queue missed].</param>
        /// <param name="runOnStartup">if set to <c>true</c> [run on startup].</param>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="groups">The groups.</param>
        /// <param name="triggerGroups">The trigger groups.</param>
        /// <param name="xmlConfiguration">The XML configuration.</param>
        /// <exception cref="System.ArgumentNullException">
        /// name
        /// or
        /// schedule
        /// or
        /// groups
        /// or
        /// xmlConfiguration
        /// </exception>
        public OperationListInformation(Guid id, string name, string comment, IOperationListSchedule schedule, bool queueMissed, bool runOnStartup, bool enabled, IEnumerable<Guid> groups, IEnumerable<Guid> triggerGroups, XElement xmlConfiguration)
        {
            // Trigger groups are not checked here; a null triggerGroups makes the list copy below
            // throw ArgumentNullException.
            if (name == null) throw new ArgumentNullException("name");
            if (schedule == null) throw new ArgumentNullException("schedule");
            if (groups == null) throw new ArgumentNullException("groups");
            if (xmlConfiguration == null) throw new ArgumentNullException("xmlConfiguration");
            

            Id = id;
            Name = name;
            Comment = comment;
            Schedule = schedule;
            XmlConfiguration = xmlConfiguration;
            QueueMissed = queueMissed;
            RunOnStartup = runOnStartup;
            Enabled = enabled;
            // Groups are copied, so later changes to the caller's sequence do not reach this
            // object.
            Groups = new List<Guid>(groups);
            TriggerGroups = new List<Guid>(triggerGroups);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListInformation" /> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <param name="name">The name.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="runOnStartup">if set to <c>true</c> [run on startup].</param>
        /// <param name="queueMissed">if set to <c>true</c> [queue missed].</param>
        public OperationListInformation(Guid id, string name, string comment, bool runOnStartup, bool queueMissed)
            : this(id, name, comment, new OperationListSchedule(), queueMissed, runOnStartup, false, new List<Guid>(), new List<Guid>(), new XElement(ExtendedElementName))
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListInformation" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="runOnStartup">if set to <c>true</c> [run on startup].</param>
        /// <param name="queueMissed">if set to <c>true</c> [queue missed].</param>
        public OperationListInformation(string name, string comment, bool runOnStartup, bool queueMissed)
            : this(Guid.NewGuid(), name, comment, new OperationListSchedule(), queueMissed, runOnStartup, false, new List<Guid>(), new List<Guid>(), new XElement(ExtendedElementName))
        {}

        #endregion

        #region Properties

        /// <summary>
        /// A value indicating the identifier for the operation list.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// A value indicating the name for the operation list.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// A value indicating the comment for the operation list.
        /// </summary>
        public string Comment { get; private set; }

        /// <summary>
        /// A value indicating that a check operation exists.
        /// </summary>
        public bool HasCheckOperation
        {
            // Used by the adapter to decide whether to write a CheckOperation element.
            get { return !Equals(_CheckOperation, null); }
        }

        /// <summary>
        /// A value indicating the check operation for the operation list.
        /// </summary>
        public ICheckOperationConfigurationInformation CheckOperation
        {
            get { return _CheckOperation; }
            set { _CheckOperation = value; }
        }

        /// <summary>
        /// A value indicating the tree of operations for the operation list.
        /// </summary>
        public ITree<IOperationConfigurationInformation> Operations
        {
            // Starts as an empty tree rather than null; the setter accepts null, which the adapter
            // then skips.
            get { return _Operations; }
            set { _Operations = value; }
        }

        /// <summary>
        /// A value indicating the schedule for the operation list.
        /// </summary>
        public IOperationListSchedule Schedule { get; private set; }

        /// <summary>
        /// A value indicating the configuration information for the operation list (required for forwards-compatibility &amp; debugging)
        /// </summary>
        public XElement XmlConfiguration { get; private set; }

        /// <summary>
        /// A value indicating if missed operations should be queued.
        /// </summary>
        public bool QueueMissed { get; private set; }

        /// <summary>
        /// A value indicating running at the startup.
        /// </summary>
        public bool RunOnStartup { get; private set; }

        /// <summary>
        /// A value indicating that the information is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled { get; set; }

        /// <summary>
        /// A value indicating the groups.
        /// </summary>
        public IList<Guid> Groups { get; private set; }

        /// <summary>
        /// A value indicating the trigger groups.
        /// </summary>
        public IList<Guid> TriggerGroups { get; private set; }

        #endregion
    }
}
