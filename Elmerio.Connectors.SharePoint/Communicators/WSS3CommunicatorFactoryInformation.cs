namespace Elmerio.Communicators
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using ZenmeDor.Communicator;

    /// <summary>
    /// Where and as whom a WSS 3.0 communicator connects.
    /// </summary>
    public class WSS3CommunicatorFactoryInformation : NetCommunicatorInformationBase, IWSS3CommunicatorFactoryInformation
    {
        /// <summary>Initializes a new instance of the <see cref="WSS3CommunicatorFactoryInformation"/> class.</summary>
        public WSS3CommunicatorFactoryInformation(CredentialsOptions credentialsOptions, ICredentials customCredentials, Uri uri, X509Certificate[] certificates, ICertificateValidationVariable certificateValidation, bool preauthenticate, bool useDefaultTimeout, TimeSpan timeout)
            : base(credentialsOptions, customCredentials, uri, certificates, certificateValidation, preauthenticate, useDefaultTimeout, timeout)
        {
        }
    }
}
