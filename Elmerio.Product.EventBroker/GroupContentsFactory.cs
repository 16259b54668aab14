/*
 * Rebuilds a GroupContents from a Group element. GroupFactory supplies the key, name, comment and
 * flag, and the two maps are read from OperationList children, as the reader of what
 * GroupContentsAdapter writes.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using ZenmeDor;

	public class GroupContentsFactory : GroupAttributeBase,
										IGroupContentsFactory
	{
		public GroupContentsFactory()
		{
			_GroupFactory = new GroupFactory();
		}

		#region IPlugInFactory<IGroupContents, XElement> Members
		public IGroupContents CreateComponent(XElement factoryInformation)
		{
			if (factoryInformation == null)
			{
				throw new ArgumentNullException("factoryInformation");
			}

			// GroupFactory rejects any root element not named Group, so that check covers this
			// factory too.
			IGroup group = _GroupFactory.CreateComponent(factoryInformation);

			// Elements returns every matching child, so several OperationLists elements are merged
			// into one map and a missing one yields an empty map.
			IEnumerable<XElement> operationListsElement = factoryInformation.Elements(OperationListsElementName);
			IEnumerable<XElement> operationListElements = operationListsElement.Elements(OperationListElementName);
			// ToDictionary throws ArgumentException if two OperationList entries share an id.
			Dictionary<Guid, String> operationLists = operationListElements.ToDictionary(
				item => item.AttributeGuidValue(IdAttributeName),
				item => item.AttributeValue(DisplayNameAttributeName)
				);

			IEnumerable<XElement> triggerOperationListsElement = factoryInformation.Elements(TriggerOperationListsElementName);
			IEnumerable<XElement> triggerOperationListElements = triggerOperationListsElement.Elements(OperationListElementName);
			Dictionary<Guid, String> triggeroperationLists = triggerOperationListElements.ToDictionary(
				item => item.AttributeGuidValue(IdAttributeName),
				item => item.AttributeValue(DisplayNameAttributeName)
				);

			return new GroupContents(group, operationLists, triggeroperationLists);
		}
		#endregion IPlugInFactory<IGroupContents, XElement> Members

		private readonly GroupFactory _GroupFactory;
	}
}
