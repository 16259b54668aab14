/*
 * Serialises operation list information into an OperationList element, the reverse of
 * OperationListInformationFactory. Transform writes the id, the name and three flags as
 * attributes. It then adds child elements in a fixed order: check operation, Schedules,
 * Operations, Groups, TriggerGroups, Comment and a copy of the configuration element, each only
 * when its source value is present. AdaptOperation turns the operation tree into elements
 * recursively, nesting each node's child subtree in an Operations element under that node's own
 * Operation element, which is the shape OperationConfigurationTreeFactory reads back.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Adapts operation list information to XML configuration data.
    /// </summary>
    public class OperationListInformationAdapter : OperationListInformationAttributeBase, IOperationListInformationAdapter
    {
        #region Fields

        /// <summary>
        /// Turns each operation's configuration into its Operation element.
        /// </summary>
        private readonly IOperationInformationAdapter _OperationInformationAdapter;
        private readonly ICheckOperationInformationAdapter _CheckOperationInformationAdapter;
		/// <summary>
		/// Turns each schedule timing into XML; it is created in the constructor rather than passed
		/// in.
		/// </summary>
		private readonly IValueAdapter<XElement, ITiming> _TimingAdapterDictionary;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListInformationAdapter"/> class.
        /// </summary>
        /// <param name="operationInformationAdapter">The operation information adapter.</param>
        /// <param name="checkOperationInformationAdapter">The check operation information adapter.</param>
        /// <exception cref="System.ArgumentNullException">
        /// operationInformationAdapter
        /// or
        /// checkOperationInformationAdapter
        /// </exception>
        public OperationListInformationAdapter(IOperationInformationAdapter operationInformationAdapter, ICheckOperationInformationAdapter checkOperationInformationAdapter)
        {
            // Both adapters are checked here so that Transform cannot fail later on a missing
            // collaborator.
            if (operationInformationAdapter == null) throw new ArgumentNullException("operationInformationAdapter");
            if (checkOperationInformationAdapter == null) throw new ArgumentNullException("checkOperationInformationAdapter");

            _OperationInformationAdapter = operationInformationAdapter;
            _CheckOperationInformationAdapter = checkOperationInformationAdapter;
        	_TimingAdapterDictionary = new TimingAdapterDictionary();
        }

        #endregion

        #region Methods

        #region Implementation of IValueAdapter<out XElement,in IOperationListInformation>

        /// <summary>
        /// Transforms the operation list information to its XML representation.
        /// </summary>
        /// <param name="sourceValue">The source value.</param>
        /// <returns>The operation list element.</returns>
        public XElement Transform(IOperationListInformation sourceValue)
        {
            // XAttribute formats the Guid and the bools through XmlConvert, for example
            // enabled="true". A null Name makes the XAttribute constructor throw
            // ArgumentNullException.
            var result = new XElement(OperationListElementName,
                                        new XAttribute(OperationListIdAttribute, sourceValue.Id),
                                        new XAttribute(OperationListNameAttribute, sourceValue.Name),
                                        new XAttribute(RunOnStartupAttribute, sourceValue.RunOnStartup),
                                        new XAttribute(QueueMissedAttribute, sourceValue.QueueMissed),
                                        new XAttribute(EnabledAttribute, sourceValue.Enabled)
                );

            // Guarded so that the check adapter is never handed a missing check operation.
            if (sourceValue.HasCheckOperation)
            {
                var checkOperationElement = _CheckOperationInformationAdapter.Transform(sourceValue.CheckOperation);
                result.Add(checkOperationElement);
            }

            // Each timing becomes one child element; a schedule without timings still yields an
            // empty Schedules element.
            if (sourceValue.Schedule != null)
            {
                var scheduleElement = new XElement(SchedulesElementName);
                sourceValue.Schedule.Timings.Values.Visit(timing => scheduleElement.Add(_TimingAdapterDictionary.Transform(timing)));
                result.Add(scheduleElement);
            }

            if (sourceValue.Operations != null)
			{
				var operationListElement = new XElement(OperationsElementName);
				var operationElements = AdaptOperation(sourceValue.Operations).ToArray();

				if (operationElements.Any())
					operationElements.Visit(operationListElement.Add);

				// Added even when no Operation element was produced, so an empty tree still gives
				// an empty Operations element.
				result.Add(operationListElement);
			}

            if (sourceValue.Groups != null)
            {
                // Group ids become child elements through CreateGroupElements; the factory reads
                // them back with AttributeGroupGuids.
                var groupsElement = new XElement(GroupsElementsName);
                (sourceValue.Groups.CreateGroupElements()).Visit(groupsElement.Add);
                result.Add(groupsElement);
            }

            if (sourceValue.TriggerGroups != null)
            {
                var triggerGroupsElement = new XElement(TriggerGroupsElementsName);
                (sourceValue.TriggerGroups.CreateGroupElements()).Visit(triggerGroupsElement.Add);
                result.Add(triggerGroupsElement);
            }

            if (sourceValue.Comment != null)
            {
                // CDATA keeps the comment text as written, markup characters included. A null
                // comment writes no element and reads back as null, while an empty comment writes
                // an empty element and reads back as an empty string.
                var commentElement = new XElement(CommentElementName, new XCData(sourceValue.Comment));
                result.Add(commentElement);
            }

            // The Extended element is copied, as the factory copies it, so the result does not take
            // the information's own element.
            if (sourceValue.XmlConfiguration != null)
            {
                result.Add(new XElement(sourceValue.XmlConfiguration));
            }

            return result;
        }

        /// <summary>
        /// Builds one element for each node yielded by enumerating the given tree, and recurses
        /// into each node's Child. Example: node A with child B gives &lt;Operation
        /// A&gt;&lt;Operations&gt;&lt;Operation B/&gt;&lt;/Operations&gt;&lt;/Operation&gt;.
        /// </summary>
        private System.Collections.Generic.IEnumerable<XElement> AdaptOperation(ITree<IOperationConfigurationInformation> operationNode)
		{
			var elements = new System.Collections.Generic.List<XElement>();
			foreach (var operation in operationNode)
            {
				// Null nodes and nodes without a value are skipped together with their whole child
				// subtree.
				if (operation != null && operation.HasValue)
                {
					XElement operationElement;
					operationElement = _OperationInformationAdapter.Transform(operation.Value);
					if (operation.HasChild)
                    {
						var childOperationElements = AdaptOperation(operation.Child);
						var childOperationListElement = new XElement(OperationsElementName, childOperationElements);
						operationElement.Add(childOperationListElement);
					}
					elements.Add(operationElement);
				}
			}
			return elements;
		}

        #endregion

        #endregion
    }
}
