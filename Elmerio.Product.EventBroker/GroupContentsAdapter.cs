/*
 * Writes a GroupContents as XML: the Group element from GroupAdapter, then an OperationLists child
 * and, when present, a TriggerOperationLists child. The nested OperationListGroupAdapter turns
 * each dictionary entry into an OperationList element with id and name attributes. The result has
 * the shape that GroupContentsFactory parses back.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	using ZenmeDor;

	public class GroupContentsAdapter : GroupAttributeBase,
										IValueAdapter<XElement, IGroupContents>
	{
		#region Constructors
		public GroupContentsAdapter()
		{
			_GroupAdapter = new GroupAdapter();
			_OperationListGroupAdapter = new OperationListGroupAdapter();
		}
		#endregion Constructors

		#region IValueAdapter<IGroupContents, XElement> Members
		public XElement Transform(IGroupContents sourceValue)
		{
			XElement groupElement = _GroupAdapter.Transform(sourceValue);

			// OperationLists is written even for an empty map, giving an <OperationLists />
			// element with no children.
			XElement operationListsElement = new XElement(OperationListsElementName);
			var operationListElements = _OperationListGroupAdapter.Transform(sourceValue.OperationLists);
			Visitor.Visit(operationListElements, operationListsElement.Add);

			groupElement.Add(operationListsElement);

			// The trigger map may be null (GroupContents allows it); GroupContentsFactory reads a
			// missing TriggerOperationLists element as an empty map.
			if (sourceValue.TriggerOperationLists != null)
			{
				// Here the lazy sequence is passed straight to the XElement constructor, which
				// enumerates it and adds each child.
				groupElement.Add(new XElement(TriggerOperationListsElementName, _OperationListGroupAdapter.Transform(sourceValue.TriggerOperationLists)));
			}
			return groupElement;
		}
		#endregion IValueAdapter<IGroupContents, XElement> Members

		private readonly IValueAdapter<XElement, IGroup> _GroupAdapter;
		private readonly IValueAdapter<IEnumerable<XElement>, IDictionary<Guid, String>> _OperationListGroupAdapter;

		/// <summary>
		/// Element order is whatever order the dictionary enumerates its entries in.
		/// </summary>
		private class OperationListGroupAdapter : IValueAdapter<XElement, KeyValuePair<Guid, String>>, IValueAdapter<IEnumerable<XElement>, IDictionary<Guid, String>>
		{
			#region IValueAdapter<IDictionary<Guid, String>, IEnumerable<XElement>> Members
			public IEnumerable<XElement> Transform(IDictionary<Guid, String> sourceValue)
			{
				if (sourceValue == null)
				{
					throw new ArgumentNullException("sourceValue");
				}

				return sourceValue.Select(Transform);
			}
			#endregion IValueAdapter<IDictionary<Guid, String>, IEnumerable<XElement>> Members

			#region IValueAdapter<KeyValuePair<Guid, String>, XElement> Members
			public XElement Transform(KeyValuePair<Guid, String> sourceValue)
			{
				// XAttribute rejects a null value, so an entry whose name is null throws
				// ArgumentNullException when the sequence is enumerated.
				return new XElement(OperationListElementName,
									new XAttribute(IdAttributeName, sourceValue.Key),
									new XAttribute(DisplayNameAttributeName, sourceValue.Value)
									);
			}
			#endregion IValueAdapter<KeyValuePair<Guid, String>, XElement> Members
		}
	}
}
