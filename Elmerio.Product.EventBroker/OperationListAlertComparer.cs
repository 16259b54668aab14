/*
 * Equality rule for operation-list completion alerts: two alerts match only when both are named
 * OperationListCompletionAlert and carry the same operation-list id from their extended
 * attributes, whatever their other details.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class OperationListAlertComparer :
		IEqualityComparer<AlertInformation>
	{
		public bool Equals(AlertInformation x, AlertInformation y)
		{
			bool result = false;
			if (x.Name == "OperationListCompletionAlert"
			    && y.Name == "OperationListCompletionAlert")
			{
				Guid id1 = GetId(x);
				Guid id2 = GetId(y);
				result = id1 == id2;
			}
			return result;
		}

		public int GetHashCode(AlertInformation obj)
		{
			if (obj.Name == "OperationListCompletionAlert")
			{
				return GetId(obj).GetHashCode();
			}
			return obj.Name.GetHashCode() ^ obj.ExtendedAttributes.GetHashCode();
		}

		static Guid GetId(AlertInformation alertInformation)
		{
			// Reads the id from the value attribute of the operation-list id element.
			return alertInformation.ExtendedAttributes
				.Element(OperationListChangeAlertInformationFactory.OperationListIdElement)
				.AttributeGuidValue(AlertValues.ExtendedAttributeValueAttributeName);
		}
	}
}
