/*
 * Writes WCF communicator information back to a communicator element, the reverse of
 * WcfCommunicatorInformationFactory. String settings without a value are left out, while the
 * address and the impersonation level are always written.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Writes WCF communicator information as the attributes of a communicator element.
    /// </summary>
    public class WcfCommunicatorInformationAdapter : IValueAdapter<XElement, IWcfCommunicatorInformation>
    {
        private static readonly XName RootElementName = "communicator";

        /// <summary>The element for the information; attributes without a value are left out.</summary>
        public XElement Transform(IWcfCommunicatorInformation sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // OriginalString keeps the address text as it was parsed, not its normalized form, so
            // it reads back unchanged.
            var element = new XElement(RootElementName, new XAttribute(WcfCommunicatorConstants.EndpointAddressAttributeName, sourceValue.EndpointAddress.OriginalString));
            AddAttribute(element, WcfCommunicatorConstants.EndpointConfigurationNameAttributeName, sourceValue.EndpointConfigurationName);
            AddAttribute(element, WcfCommunicatorConstants.EndpointDomainAttributeName, sourceValue.EndpointDomain);
            AddAttribute(element, WcfCommunicatorConstants.EndpointUsernameAttributeName, sourceValue.EndpointUsername);
            AddAttribute(element, WcfCommunicatorConstants.EndpointPasswordAttributeName, sourceValue.EndpointPassword);
            // The enum is written by its name, for example Identification, which the factory
            // parses back.
            element.Add(new XAttribute(WcfCommunicatorConstants.EndpointTokenImpersonationLevelAttributeName, sourceValue.EndpointTokenImpersonationLevel));
            return element;
        }

        private static void AddAttribute(XElement element, XName name, string value)
        {
            // Null and empty are both skipped. After a round trip through the factory, which reads
            // an absent attribute as null, an empty user name comes back as null.
            if (!string.IsNullOrEmpty(value))
            {
                element.Add(new XAttribute(name, value));
            }
        }
    }
}
