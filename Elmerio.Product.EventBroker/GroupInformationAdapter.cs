/*
 * Writes the group name, exclusion flag and optional comment as a Group element; GroupAdapter
 * builds on this element by adding the id.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using ZenmeDor;

	public class GroupInformationAdapter : GroupAttributeBase,
											IValueAdapter<XElement, IGroupInformation>,
											IValueAdapter<IEnumerable<XElement>, IEnumerable<IGroupInformation>>
	{
		#region IValueAdapter<IGroupInformation, XElement> Members
		public XElement Transform(IGroupInformation sourceValue)
		{
			// Comment is written as a Comment child element, which GroupInformationFactory reads.
			return new XElement(GroupElementName,
								new XAttribute(DisplayNameAttributeName, sourceValue.Name),
								new XAttribute(ExclusionGroupAttributeName, sourceValue.ExclusionGroup),
								sourceValue.Comment != null ? new XElement(CommentElementName, sourceValue.Comment) : null
							   );
		}

		public IEnumerable<XElement> Transform(IEnumerable<IGroupInformation> sourceValue)
		{
			if (sourceValue == null)
			{
				throw new ArgumentNullException("sourceValue");
			}

			// Deferred like the other list transforms: elements are created only as the result is
			// enumerated.
			return sourceValue.Select(Transform);
		}
		#endregion IValueAdapter<IGroupInformation, XElement> Members
	}
}
