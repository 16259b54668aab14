/*
 * Reads a Group element into a Group. It checks the element name, delegates the name, comment and
 * exclusion flag to GroupInformationFactory, and adds the key from the id attribute.
 */
using System;
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	public class GroupFactory : GroupAttributeBase, IGroupFactory
	{
		public GroupFactory()
		{
			_GroupInformationFactory = new GroupInformationFactory();
		}

		#region IPlugInFactory<IGroup, XElement> Members
		public IGroup CreateComponent(XElement factoryInformation)
		{
			if (factoryInformation == null)
			{
				throw new ArgumentNullException("factoryInformation");
			}

			// XName comparison matches both the local name and the namespace, so a Group element
			// in a namespace fails here.
			if (factoryInformation.Name != GroupElementName)
			{
				throw new ArgumentException(string.Format(GroupSharedResources.UnexpectedElementNameErrorTemplate, GroupElementName, factoryInformation.Name));
			}

			IGroupInformation groupInformation = _GroupInformationFactory.CreateComponent(factoryInformation);
			Guid key = factoryInformation.AttributeGuidValue(IdAttributeName);

			return new Group(key, groupInformation.Name, groupInformation.Comment, groupInformation.ExclusionGroup);
		}
		#endregion IPlugInFactory<IGroup, XElement> Members

		private readonly IPlugInFactory<IGroupInformation, XElement> _GroupInformationFactory;
	}
}
