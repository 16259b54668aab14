/*
 * Equality rule for test-connection alerts: two alerts match only when both are named
 * AgentTestConnectionAlert and carry the same agent id read from their extended attributes, and
 * any other pair compares unequal.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
namespace Elmerio.Product.EventBroker
{
	public class AgentTestConnectionAgentComparer :
		IEqualityComparer<AlertInformation>
	{
		public bool Equals(AlertInformation x, AlertInformation y)
		{
			bool result = false;
			if (x.Name == "AgentTestConnectionAlert"
			    && y.Name == "AgentTestConnectionAlert")
			{
				result = GetId(x).Equals(GetId(y));
			}
			return result;
		}

		public int GetHashCode(AlertInformation obj)
		{
			if (obj.Name == "AgentTestConnectionAlert")
			{
				return GetId(obj).GetHashCode();
			}
			// Other alerts hash by name and attributes, though Equals returns false for them
			// regardless.
			return obj.Name.GetHashCode() ^ obj.ExtendedAttributes.GetHashCode();
		}

		static Guid GetId(AlertInformation alertInformation)
		{
			return alertInformation.ExtendedAttributes
				.Element(AgentTestConnectionAlertInformationFactory.AgentIdElementName)
				.AttributeGuidValue(AlertValues.ExtendedAttributeValueAttributeName);
		}
	}
}
