using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class ADAgentConfigurationFactory : ADAgentAttributeBase, IPlugInFactory<ADAgentConfiguration, XElement>
    {
        /// <summary>
        /// Reads the AD child of the Extended element. Server is required; an absent or empty value
        /// throws ElmerioConfigurationException naming both attribute and element. Username and
        /// password fall back to empty, and authentication to Anonymous.
        /// </summary>
        public ADAgentConfiguration CreateComponent(XElement factoryInformation)
        {
            var element = factoryInformation.Element(ADAgentRootElementName);
            var server = element.AttributeValue(ServerAttributeName);
            var username = element.AttributeValue(UserNameAttributeName, string.Empty);
            var password = element.GetAttributeSecureString(PasswordAttributeName, string.Empty);
            var authentication = element.ParseAttributeValueAsEnum(AuthenticationAttributeName, System.DirectoryServices.AuthenticationTypes.Anonymous);

            if (string.IsNullOrEmpty(server))
                throw new ElmerioConfigurationException(string.Format(AgentSharedResources.MissingAttributeExceptionMessageTemplate, ServerAttributeName, ADAgentRootElementName));

            return new ADAgentConfiguration
            {
                Authentication = authentication,
                Password = password,
                Server = server,
                Username = username
            };
        }
    }
}
