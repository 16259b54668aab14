/*
 * Extends the common network communicator settings with how a web service communicator uses a
 * proxy and which credentials it presents to that proxy. All values are fixed at construction.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Where and as whom a web service communicator connects.
    /// </summary>
    public class WebServiceCommunicatorInformation : NetCommunicatorInformationBase, IWebServiceCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="WebServiceCommunicatorInformation"/> class.</summary>
        public WebServiceCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout, ProxyOptions proxyOptions, CredentialsOptions proxyCredentialsOptions)
            : base(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout)
        {
            // Neither option is checked, so any combination of proxy options and proxy credentials
            // is stored as given.
            ProxyOptions = proxyOptions;
            ProxyCredentialsOptions = proxyCredentialsOptions;
        }

        /// <inheritdoc />
        public ProxyOptions ProxyOptions { get; private set; }

        /// <inheritdoc />
        public CredentialsOptions ProxyCredentialsOptions { get; private set; }
    }
}
