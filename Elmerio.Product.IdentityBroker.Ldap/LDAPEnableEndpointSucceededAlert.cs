/*
 * Clears the endpoint alert when enabling an LDAP endpoint succeeds. EvaluateAlert builds an alert
 * from the address and port only. The comparer matches it against any stored
 * LDAPEnableEndpointAlert, even one raised for another address or port, and a match is passed with
 * the comparer to RemoveAlert.
 */
using System;
using System.Linq;
using ZenmeDor;


namespace Elmerio.Product.IdentityBroker
{
	public class LDAPEnableEndpointSucceededAlert : IAlertNotification, INotificationMessage
	{
		#region Fields
		private readonly string _IpAddress;
		private readonly int _Port;
		private readonly LDAPEnableEndpointAlertComparer _LDAPEnableEndpointAlertComparer;
		#endregion

		#region Constructors

		public LDAPEnableEndpointSucceededAlert(string ipAddress, int port)
		{
			_IpAddress = ipAddress;
			_Port = port;
			_LDAPEnableEndpointAlertComparer = new LDAPEnableEndpointAlertComparer();
		}
		#endregion

		#region Methods

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory alertInformationFactory = new LDAPEnableEndpointAlertInformationFactory(_IpAddress, _Port);
			AlertInformation alertInformation = alertInformationFactory.CreateAlertInformation();
			
			if(alertRepository.Contains(alertInformation, _LDAPEnableEndpointAlertComparer))
			{
				alertRepository.RemoveAlert(alertInformation, _LDAPEnableEndpointAlertComparer);
			}
		}
		#endregion
	}
}
