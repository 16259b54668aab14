/*
 * Reads the name, the optional Comment child and the exclusion flag from an element into a
 * GroupInformation, without checking the element's own name.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Xml.Linq;

	using ZenmeDor;

	public class GroupInformationFactory : GroupAttributeBase,
										   IGroupInformationFactory
	{
		#region IPlugInFactory<IGroupInformation, XElement> Members
		public IGroupInformation CreateComponent(XElement factoryInformation)
		{
			if (factoryInformation == null)
			{
				throw new ArgumentNullException("factoryInformation");
			}

			String name = factoryInformation.AttributeValue(DisplayNameAttributeName);
			// Element returns the first Comment child or null; without one the comment stays null,
			// matching what the adapter omits.
			XElement commentElement = factoryInformation.Element(CommentElementName);
			String comment = null;
			if (commentElement != null)
			{
				comment = commentElement.Value;
			}
			Boolean exclusionGroup = factoryInformation.AttributeBooleanValue(ExclusionGroupAttributeName);

			// If name is null here, the GroupInformation constructor throws ArgumentNullException.
			return new GroupInformation(name, comment, exclusionGroup);
		}
		#endregion IPlugInFactory<IGroupInformation, XElement> Members
	}
}
