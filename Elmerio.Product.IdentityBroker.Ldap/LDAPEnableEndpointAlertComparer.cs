/*
 * Treats any two alerts named LDAPEnableEndpointAlert as equal, whatever their address, port or
 * message. Alerts with any other name never compare equal, not even to themselves.
 */
using System.Collections.Generic;
using ZenmeDor;


namespace Elmerio.Product.IdentityBroker
{
	public class LDAPEnableEndpointAlertComparer : IEqualityComparer<AlertInformation>
	{
		#region Methods

		public bool Equals(AlertInformation x, AlertInformation y)
		{
			return x.Name == LDAPEnableEndpointAlertInformationFactory.Name && y.Name == LDAPEnableEndpointAlertInformationFactory.Name;
		}

		public int GetHashCode(AlertInformation obj)
		{
			if (obj.Name == LDAPEnableEndpointAlertInformationFactory.Name)
			{
				return LDAPEnableEndpointAlertInformationFactory.Name.GetHashCode();
			}
			// Alerts with other names hash by name and attributes. Equals is false for them, so
			// this hash only spreads them across buckets.
			return obj.Name.GetHashCode() ^ obj.ExtendedAttributes.GetHashCode();
		}
		#endregion
	}
}
