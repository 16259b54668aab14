/*
 * Reads the OpenLDAPAgent child of an Extended element into an OpenLDAPAgentConfiguration. Server
 * and authentication type are read without defaults. User name, password and both certificate
 * values fall back to null, which fits the adapter leaving them out for anonymous binds or when no
 * certificate path is set.
 */
using System.DirectoryServices.Protocols;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class LDAPAgentConfigurationFactory : LDAPAgentAttributeBase, IPlugInFactory<OpenLDAPAgentConfiguration, XElement>
    {
        public OpenLDAPAgentConfiguration CreateComponent(XElement factoryInformation)
        {
            var element = factoryInformation.Element(OpenLDAPRootName);
            return new OpenLDAPAgentConfiguration
            {
                Server = element.AttributeValue(ServerAttributeName),
                AuthType = element.ParseAttributeValueAsEnum<AuthType>(AuthTypeAttributeName),
                UserName = element.AttributeValue(UserNameAttributeName, null),
                Password = element.GetAttributeSecureString(PasswordAttributeName, null),
                CertificateFilePath = element.AttributeValue(CertificateFilePathAttributeName, null),
                CertificatePassword = element.GetAttributeSecureString(CertificatePasswordAttributeName, null)
            };
        }
    }
}
