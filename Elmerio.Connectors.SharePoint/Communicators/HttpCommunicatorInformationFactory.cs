/*
 * Builds HTTP communicator information from settings the base factory has already read from a
 * communicator element. Only the uri is checked here. Without it the element is rejected;
 * otherwise every setting passes unchanged into HttpCommunicatorInformation.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// Reads HTTP communicator information from a communicator element; the uri is required.
    /// </summary>
    public class HttpCommunicatorInformationFactory : NetCommunicatorInformationFactoryBase<IHttpCommunicatorInformation>, IHttpCommunicatorInformationFactory<IHttpCommunicatorInformation>
    {
        /// <inheritdoc />
        /// <exception cref="ArgumentException">The element has no uri.</exception>
        protected override IHttpCommunicatorInformation CreateCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, XElement communicatorElement)
        {
            if (uri == null)
            {
                // The message names the element and the uri attribute, and the argument named is
                // communicatorElement because the attribute belongs to it.
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", communicatorElement.Name, NetCommunicatorConstants.UriAttributeName), "communicatorElement");
            }

            return new HttpCommunicatorInformation(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout);
        }
    }
}
