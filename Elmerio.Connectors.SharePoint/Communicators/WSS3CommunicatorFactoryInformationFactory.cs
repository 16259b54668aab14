/*
 * Builds WSS 3.0 communicator information from the common network settings that the base factory
 * has already read. A service address is required, because the communicator resolves its web
 * service path against it.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor.Communicator;

    /// <summary>
    /// Reads WSS 3.0 communicator information from a communicator element.
    /// </summary>
    public class WSS3CommunicatorFactoryInformationFactory : NetCommunicatorInformationFactoryBase<IWSS3CommunicatorFactoryInformation>
    {
        /// <inheritdoc />
        protected override IWSS3CommunicatorFactoryInformation CreateCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, XElement communicatorElement)
        {
            // The base factory passes the address it read in uri. Without an address, no service
            // URL could be built, so the error is raised now, while reading configuration, rather
            // than later when connecting. The message names both the element and the missing
            // attribute, which helps locate the problem in a larger configuration file.
            if (uri == null)
            {
                throw new SharePointConfigurationException(string.Format("The <{0}> element has no {1} attribute.", communicatorElement.Name, NetCommunicatorConstants.UriAttributeName));
            }

            return new WSS3CommunicatorFactoryInformation(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout);
        }
    }
}
