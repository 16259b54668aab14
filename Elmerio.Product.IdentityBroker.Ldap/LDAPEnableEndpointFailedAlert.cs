/*
 * Raises the endpoint alert when enabling an LDAP endpoint fails. EvaluateAlert builds the alert
 * from the stored address, port and message. It adds the alert only if the repository holds no
 * alert with the same name. If one already exists, nothing is added and the earlier address and
 * message stay.
 */
using System;
using System.Linq;
using ZenmeDor;


namespace Elmerio.Product.IdentityBroker
{
	public class LDAPEnableEndpointFailedAlert : IAlertNotification, INotificationMessage
	{
		#region Fields
		private readonly string _IpAddress;
		private readonly int _Port;
		private readonly string _Message;
		private readonly LDAPEnableEndpointAlertComparer _LDAPEnableEndpointAlertComparer;
		#endregion

		#region Constructors

		public LDAPEnableEndpointFailedAlert(string ipAddress, int port, string message)
		{
			_IpAddress = ipAddress;
			_Port = port;
			_Message = message;
			_LDAPEnableEndpointAlertComparer = new LDAPEnableEndpointAlertComparer();
		}
		#endregion

		#region Methods

		public void EvaluateAlert(IAlertRepository alertRepository)
		{
			IAlertInformationFactory alertInformationFactory = new LDAPEnableEndpointAlertInformationFactory(_IpAddress, _Port, _Message);
			AlertInformation alertInformation = alertInformationFactory.CreateAlertInformation();
			
			if (!alertRepository.Contains(alertInformation, _LDAPEnableEndpointAlertComparer))
			{
				alertRepository.AddAlert(alertInformation);
			}
		}
		#endregion
	}
}
