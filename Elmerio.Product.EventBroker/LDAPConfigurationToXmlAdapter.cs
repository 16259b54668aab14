/*
 * Writes an OpenLDAPAgentConfiguration as an Extended element wrapping an OpenLDAPAgent element.
 * Server and authentication type are always written; credentials and certificate details are added
 * only when they apply.
 */
using System.DirectoryServices.Protocols;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class LDAPConfigurationToXmlAdapter : LDAPAgentAttributeBase, IValueAdapter<XElement, OpenLDAPAgentConfiguration>
    {
        public XElement Transform(OpenLDAPAgentConfiguration sourceValue)
        {
            var element = new XElement(OpenLDAPRootName, new XAttribute(ServerAttributeName, sourceValue.Server),new XAttribute(AuthTypeAttributeName, sourceValue.AuthType));

            // Anonymous binds carry no user name or password; any other AuthType, for example
            // Basic, adds both, with the password passed through WorkerEncryptString.
            if (sourceValue.AuthType!=AuthType.Anonymous)
            {
                element.Add(new XAttribute(UserNameAttributeName, sourceValue.UserName));
                element.Add(new XAttribute(PasswordAttributeName, sourceValue.Password.WorkerEncryptString()));
            }

            // The certificate password is written only alongside a non-null path.
            if (sourceValue.CertificateFilePath != null)
            {
                element.Add(new XAttribute(CertificateFilePathAttributeName, sourceValue.CertificateFilePath));
                element.Add(new XAttribute(CertificatePasswordAttributeName, sourceValue.CertificatePassword.WorkerEncryptString()));
            }

            return new XElement(ExtendedConfigurationXmlElementName, element);

        }
    }
}
