/*
 * Builds a warning-level alert named LDAPEnableEndpointAlert. Its extended attributes are an XML
 * element with IpAddress, Port and Message children, and each child holds its value in a value
 * attribute. The message is also copied onto the alert's Message property.
 */
using System.Xml.Linq;
using ZenmeDor;


namespace Elmerio.Product.IdentityBroker
{
	public class LDAPEnableEndpointAlertInformationFactory : IAlertInformationFactory
	{
		#region Fields
		private readonly string _IpAddress;
		private readonly int _Port;
		private readonly string _Message;
		private static readonly XName IpAddressElementName = "IpAddress";
		private static readonly XName PortElementName = "Port";
		private static readonly XName MessageElementName = "Message";
		/// <summary>
		/// Public so the comparer can recognise this alert by its name.
		/// </summary>
		public const string Name = "LDAPEnableEndpointAlert";
		#endregion

		#region Constructors

		public LDAPEnableEndpointAlertInformationFactory(string ipAddress, int port, string message)
		{
			_IpAddress = ipAddress;
			_Port = port;
			_Message = message;
		}

		/// <summary>
		/// Used when no message is known. The Message child is then written with an empty value.
		/// </summary>
		public LDAPEnableEndpointAlertInformationFactory(string ipAddress, int port) : this(ipAddress, port, string.Empty)
		{
		}
		#endregion

		#region Methods

		public AlertInformation CreateAlertInformation()
		{
			// For port 389, the Port child gets a value attribute of "389", because XAttribute
			// turns the int into its text form.
			XElement xElement = new XElement(AlertValues.ExtendedAttributesElementName,
				new XElement(IpAddressElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _IpAddress)),
				new XElement(PortElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _Port)),
				new XElement(MessageElementName, new XAttribute(AlertValues.ExtendedAttributeValueAttributeName, _Message))
			);
			AlertInformation result = new AlertInformation(Name, AlertLevel.Warning, xElement){ Message = _Message };
			return result;
		}
		#endregion
	}
}
