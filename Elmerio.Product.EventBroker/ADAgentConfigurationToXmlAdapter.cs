/*
 * Turns an AD agent configuration into an Extended element with one AD child, the shape the AD
 * factory reads back.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class ADAgentConfigurationToXmlAdapter : ADAgentAttributeBase, IValueAdapter<XElement, ADAgentConfiguration>
    {
        public XElement Transform(ADAgentConfiguration sourceValue)
        {
            return new XElement
            (
                ExtendedConfigurationXmlElementName,
                new XElement
                (
                    ADAgentRootElementName,
                    new XAttribute(ServerAttributeName, sourceValue.Server),
                    new XAttribute(UserNameAttributeName, sourceValue.Username ?? string.Empty),
                    new XAttribute(PasswordAttributeName, (sourceValue.Password ?? string.Empty).WorkerEncryptString()),
                    new XAttribute(AuthenticationAttributeName, sourceValue.Authentication)
                )
            );
        }
    }
}
