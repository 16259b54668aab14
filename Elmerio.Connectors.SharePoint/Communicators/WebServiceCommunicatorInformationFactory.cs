/*
 * Reads web service communicator information. The base factory parses the common network settings
 * and hands them in, and this class adds the two proxy settings from the same communicator
 * element. The attribute names are public so other code can refer to the same names.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// Reads web service communicator information from a communicator element.
    /// </summary>
    public class WebServiceCommunicatorInformationFactory : NetCommunicatorInformationFactoryBase<IWebServiceCommunicatorInformation>
    {
        /// <summary>The proxy options attribute.</summary>
        public static readonly XName ProxyOptionsAttributeName = "proxyOptions";

        /// <summary>The proxy credentials attribute.</summary>
        public static readonly XName ProxyCredentialsOptionsAttributeName = "proxyCredentialsOptions";

        /// <inheritdoc />
        protected override IWebServiceCommunicatorInformation CreateCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, XElement communicatorElement)
        {
            // Both proxy attributes fall back to None when absent. The common values are passed
            // through unchanged, with no check for a missing address, so a null uri reaches the
            // information object as given.
            return new WebServiceCommunicatorInformation(
                credentialsOptions,
                customCredentials,
                uri,
                certificates,
                certificateValidation,
                preauthenticate,
                useDefaultTimeout,
                timeout,
                communicatorElement.ParseAttributeValueAsEnum(ProxyOptionsAttributeName, ProxyOptions.None),
                communicatorElement.ParseAttributeValueAsEnum(ProxyCredentialsOptionsAttributeName, CredentialsOptions.None));
        }
    }
}
