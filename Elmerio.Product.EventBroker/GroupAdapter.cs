/*
 * Turns groups into XML. GroupAttributeBase holds the element and attribute names shared by the
 * group adapters and factories, so writers and readers use the same names. GroupAdapter builds the
 * Group element through GroupInformationAdapter and then adds the key as an id attribute, which
 * GroupFactory reads back.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using ZenmeDor;

	public abstract class GroupAttributeBase
	{
		protected GroupAttributeBase()
		{
		}

		// Element Names
		protected static readonly XName GroupElementName = "Group";
		protected static readonly XName OperationListsElementName = "OperationLists";
		protected static readonly XName TriggerOperationListsElementName = "TriggerOperationLists";
		protected static readonly XName OperationListElementName = "OperationList";
		protected static readonly XName CommentElementName = "Comment";

		// Attribute Names
		protected static readonly XName IdAttributeName = "id";
		protected static readonly XName DisplayNameAttributeName = "name";
		protected static readonly XName ExclusionGroupAttributeName = "exclusionGroup";
	}

	public class GroupAdapter : GroupAttributeBase,
								IValueAdapter<XElement, IGroup>,
								IValueAdapter<IEnumerable<XElement>, IEnumerable<IGroup>>
	{
		#region Constructors
		public GroupAdapter()
		{
			_GroupInformationAdapter = new GroupInformationAdapter();
		}
		#endregion Constructors

		#region IValueAdapter<IGroup, XElement> Members
		public XElement Transform(IGroup sourceValue)
		{
			// The id attribute ends up after name and exclusionGroup, for example <Group name="A"
			// exclusionGroup="false" id="…">, with any Comment child already inside.
			XAttribute idAttribute = new XAttribute(IdAttributeName, sourceValue.Key);

			// The base element carries the name, exclusion flag and comment.
			XElement groupElement = _GroupInformationAdapter.Transform(sourceValue);
			groupElement.Add(idAttribute);

			return groupElement;
		}

		public IEnumerable<XElement> Transform(IEnumerable<IGroup> sourceValue)
		{
			if (sourceValue == null)
			{
				throw new ArgumentNullException("sourceValue");
			}

			// Select is deferred, so each element is built only when the result is enumerated, and
			// enumerating twice builds new elements each time.
			return sourceValue.Select(Transform);
		}	
		#endregion IValueAdapter<IGroup, XElement> Members

		private readonly IValueAdapter<XElement, IGroupInformation> _GroupInformationAdapter;
	}
}
