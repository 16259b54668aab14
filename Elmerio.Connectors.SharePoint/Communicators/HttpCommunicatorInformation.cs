namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// The settings of an HTTP communicator.
    /// </summary>
    public class HttpCommunicatorInformation : NetCommunicatorInformationBase, IHttpCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="HttpCommunicatorInformation"/> class.</summary>
        public HttpCommunicatorInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout)
            : base(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout)
        {
        }
    }
}
