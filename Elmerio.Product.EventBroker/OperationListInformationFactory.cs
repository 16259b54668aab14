/*
 * Parses an OperationList XML element into operation list information. CreateComponent first
 * checks the element's name. It then reads the id and name, the Schedules timings, the Extended
 * element, the group and trigger group ids, the comment and an optional check operation. Last come
 * the three boolean flags with their defaults, before it builds the result and attaches the check
 * operation. The Operations element is not read here, so the result's Operations keeps its default
 * empty tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Factory constructs operation list information from input XML data.
    /// </summary>
    public class OperationListInformationFactory : OperationListInformationAttributeBase, IOperationListInformationFactory
    {
        #region Fields

        private readonly ITimingFactory _TimingFactory;
        private readonly IPlugInFactory<ICheckOperationConfigurationInformation, IOperationInformation> _CheckOperationConfigurationInformationFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListInformationFactory"/> class.
        /// </summary>
        public OperationListInformationFactory()
        {
            _CheckOperationConfigurationInformationFactory = new CheckOperationConfigurationInformationFactory();
        	_TimingFactory = new TimingGenerator();
        }

        #endregion

		#region Methods

		#region Implementation of IOperationListInformationFactory

		/// <summary>
		/// Creates a component of the required type.
		/// </summary>
		/// <param name="operationListElement">The operation list element.</param>
		/// <returns>
		/// A created component of the required type.
		/// </returns>
		public IOperationListInformation CreateComponent(XElement operationListElement)
		{
			if (operationListElement == null) throw new ArgumentNullException("operationListElement");

			// Example: passing an <Extended> element throws ArgumentException with a message built
			// from the template and both names.
			if(operationListElement.Name != OperationListElementName)
				throw new ArgumentException(string.Format(OperationResources.UnexpectedElementNameErrorTemplate, OperationListElementName, operationListElement.Name), "operationListElement");

			var id = operationListElement.AttributeGuidValue(OperationListIdAttribute);
			// If the name read here is null, the OperationListInformation constructor throws
			// ArgumentNullException.
			var name = operationListElement.AttributeValue(OperationListNameAttribute);

		    List<ITiming> timings = new List<ITiming>();
            // A missing Schedules element gives an empty timing list and therefore an empty
            // schedule, never a null one.
            var scheduleElement = operationListElement.Element(SchedulesElementName);
            if (scheduleElement != null)
            {
                var timingElements = scheduleElement.Elements(TimingElementName);

                Visitor.Visit(timingElements, timingElement => timings.Add(_TimingFactory.CreateComponent(timingElement)));
            }

		    var extendsElement = operationListElement.Element(ExtendedElementName);
		    // The copy keeps the result from sharing a node with the input document. When there is
		    // no Extended element, an empty one is used, which also meets the constructor's
		    // non-null rule.
		    var extended = extendsElement != null ? new XElement(extendsElement) : new XElement(ExtendedElementName);

            IOperationListSchedule schedule = new OperationListSchedule(timings);
            
            // Defaults to an empty sequence because the constructor copies both group sequences
            // into lists and needs a non-null source.
            IEnumerable<Guid> groups = Enumerable.Empty<Guid>();
			var groupsElement = operationListElement.Element(GroupsElementsName);
		    if (groupsElement != null)
		    {
			    groups = groupsElement.AttributeGroupGuids();
		    }

		    IEnumerable<Guid> triggerGroups = Enumerable.Empty<Guid>();
            var triggerGroupsElement = operationListElement.Element(TriggerGroupsElementsName);
            if (triggerGroupsElement != null)
            {
                triggerGroups = triggerGroupsElement.AttributeGroupGuids();
            }

			// Stays null when the Comment element is absent, which keeps a missing comment
			// distinct from an empty one.
			string comment = null;
			var commentElement = operationListElement.Element(CommentElementName);
			if (commentElement != null)
				comment = commentElement.Value;

            ICheckOperationConfigurationInformation check = null;
            var checkOperationElement = operationListElement.Element(CheckOperationElementName);
            if (checkOperationElement != null)
            {
                // The check operation gets the list id, just as every operation built by the tree
                // factory does.
                check = _CheckOperationConfigurationInformationFactory.CreateComponent(new OperationInformation(id, checkOperationElement));
            }

            var queueMissed = operationListElement.AttributeBooleanValue(QueueMissedAttribute, false);
            // Missing attributes default to queueMissed false, enabled true and runOnStartup
            // false. The short OperationListInformation constructors instead set enabled to false.
            var enabled = operationListElement.AttributeBooleanValue(EnabledAttribute, true);
            
            var runOnStartup = operationListElement.AttributeBooleanValue(RunOnStartupAttribute, false);

            IOperationListInformation info = new OperationListInformation(id, name, comment, schedule, queueMissed, runOnStartup, enabled, groups, triggerGroups, extended);
            // When no check operation is present it is left unassigned, so HasCheckOperation stays
            // false and the adapter writes no check element.
            if (check != null)
                info.CheckOperation = check;


			return info;
		}

		#endregion

		#endregion
    }
}
