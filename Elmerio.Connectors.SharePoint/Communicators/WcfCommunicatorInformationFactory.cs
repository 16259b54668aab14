/*
 * Reads WCF communicator information from a configuration element, the reverse of
 * WcfCommunicatorInformationAdapter. Only the endpoint address is required. The other strings
 * default to null, and the impersonation level defaults to Identification.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Security.Principal;
    using System.Xml.Linq;

    /// <summary>
    /// Reads WCF communicator information from the attributes of a configuration element.
    /// </summary>
    public class WcfCommunicatorInformationFactory : IPlugInFactory<IWcfCommunicatorInformation, XElement>
    {
        /// <summary>Reads the information; the endpoint address is required.</summary>
        /// <exception cref="ArgumentNullException"><paramref name="factoryInformation"/> is null.</exception>
        /// <exception cref="ArgumentException">The element has no endpoint address.</exception>
        public IWcfCommunicatorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            // Null is the fallback, so a missing attribute and an empty one are both caught by the
            // check that follows.
            var address = factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointAddressAttributeName, null);
            if (string.IsNullOrEmpty(address))
            {
                // ArgumentException is used rather than a configuration exception, with the
                // parameter name pointing at the element.
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", factoryInformation.Name, WcfCommunicatorConstants.EndpointAddressAttributeName), "factoryInformation");
            }

            // new Uri(address) needs an absolute address: a relative value such as
            // "services/profile.svc" or a malformed one throws UriFormatException here. Missing
            // optional attributes become null. An impersonation level that is absent falls back to
            // Identification, so an element with only an address gives an anonymous-free,
            // identification-level endpoint with no stored user, domain or password.
            return new WcfCommunicatorInformation(
                new Uri(address),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointConfigurationNameAttributeName, null),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointDomainAttributeName, null),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointUsernameAttributeName, null),
                factoryInformation.AttributeValue(WcfCommunicatorConstants.EndpointPasswordAttributeName, null),
                factoryInformation.ParseAttributeValueAsEnum(WcfCommunicatorConstants.EndpointTokenImpersonationLevelAttributeName, TokenImpersonationLevel.Identification));
        }
    }
}
