/*
 * Builds an OpenLDAP agent from the agent's extended XML configuration. It reads the server,
 * credentials, authentication type and certificate settings from an OpenLDAPAgent element, loads
 * the certificate file when one is present, and passes everything to the OpenLDAPAgent
 * constructor.
 */
using System.Xml.Linq;
using System.IO;
using System.DirectoryServices.Protocols;
using System.Security.Cryptography.X509Certificates;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	[EventBrokerAgent("Elmerio.EventBroker.Agent.OpenLDAP")]
	public class OpenLDAPAgentFactory : LDAPAgentAttributeBase, IAgentFactory
	{
		private static readonly XName RootName = (XName)"OpenLDAPAgent";
		private static readonly XName Server = (XName)"Server";
		private static readonly XName UserName = (XName)"UserName";
		private static readonly XName Password = (XName)"Password";
		private static readonly XName AuthType = (XName)"AuthType";
		private static readonly XName Certificate = (XName)"Certificate";

		#region IAgentFactory Members

		public IAgent CreateComponent(IAgentInformation factoryInformation)
		{
			// These defaults stand when the OpenLDAPAgent element is missing: an empty server,
			// anonymous authentication, no credentials and no certificate.
			string server = string.Empty;
			string userName = null;
			string password = null;
			AuthType authType = System.DirectoryServices.Protocols.AuthType.Anonymous;
			string certificateFilePath = null;
			string certificatePasswordConfirm = null;

			XElement runtimeElement = factoryInformation.ExtendedXmlConfiguration.Element(RootName);
			if (runtimeElement != null)
			{
				server = runtimeElement.AttributeValue(ServerAttributeName);

				userName = runtimeElement.AttributeValue(UserNameAttributeName, null);
				password = runtimeElement.GetAttributeSecureString(PasswordAttributeName, null);
				
				authType = runtimeElement.ParseAttributeValueAsEnum<AuthType>(AuthTypeAttributeName);

				certificateFilePath = runtimeElement.AttributeValue(CertificateFilePathAttributeName, null);
				certificatePasswordConfirm = runtimeElement.GetAttributeSecureString(CertificatePasswordAttributeName, null);
			}

			// The certificate is loaded only when a path was configured and a file exists there. A
			// missing file yields a null certificate rather than an error. The password overload
			// is used only when a certificate password was read.
			X509Certificate certificate = (certificateFilePath != null && File.Exists(certificateFilePath)) ? 
				((certificatePasswordConfirm == null) ? 
					new X509Certificate(certificateFilePath) : 
					new X509Certificate(certificateFilePath, certificatePasswordConfirm)) : 
				null;

			return new OpenLDAPAgent(server, userName, password, authType, certificate);
		}

		#endregion
	}
}
