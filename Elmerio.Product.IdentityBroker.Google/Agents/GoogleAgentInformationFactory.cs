namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;

    using ZenmeDor;

    /// <summary>
    /// Reads a Google agent's configuration from its configuration element.
    /// </summary>
    public class GoogleAgentInformationFactory : IPlugInFactory<IGoogleAgentInformation, XElement>
    {
        /// <summary>A page of a list request holds at most this many entries when none is configured.</summary>
        public const int DefaultPageSize = 100;

        /// <summary>
        /// Reads the configuration; the domain, client id, service account and key file are
        /// required, and a missing one stops creation with an error naming it.
        /// </summary>
        public IGoogleAgentInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            return new GoogleAgentInformation(
                Required(factoryInformation, GoogleAttributes.DomainAttributeName),
                (string)factoryInformation.Attribute(GoogleAttributes.CustomerAttributeName),
                Required(factoryInformation, GoogleAttributes.ClientIdAttributeName),
                Required(factoryInformation, GoogleAttributes.ServiceAccountNameAttributeName),
                Required(factoryInformation, GoogleAttributes.KeyFileNameAttributeName),
                (string)factoryInformation.Attribute(GoogleAttributes.KeyPasswordAttributeName),
                (string)factoryInformation.Attribute(GoogleAttributes.GoogleApplicationNameAttributeName),
                Number(factoryInformation, GoogleAttributes.PageSizeAttributeName, DefaultPageSize),
                Number(factoryInformation, GoogleAttributes.MaxDegreeOfParallelismAttributeName, 0));
        }

        private static string Required(XElement element, XName name)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute == null)
            {
                throw new ElmerioConfigurationException(String.Format(CultureInfo.InvariantCulture, GoogleCommunicatorResources.MissingElementTemplate, name, element.Name));
            }

            return attribute.Value;
        }

        private static int Number(XElement element, XName name, int defaultValue)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? defaultValue : int.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }
    }
}
