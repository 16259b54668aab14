namespace Elmerio.Communicators
{
    using System;
    using System.Net;

    /// <summary>
    /// The bulk transfer user profile communicator, chosen by the connector's communicatorType; it
    /// reaches the same user profile and change web services as the default one.
    /// </summary>
    public class Moss2007UserProfileBulkTransferWebServiceCommunicator : Moss2007UserProfileWebServiceCommunicator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Moss2007UserProfileBulkTransferWebServiceCommunicator"/> class.
        /// </summary>
        /// <param name="siteUri">The site address.</param>
        /// <param name="credentials">The credentials sent, or null.</param>
        public Moss2007UserProfileBulkTransferWebServiceCommunicator(Uri siteUri, ICredentials credentials)
            : base(siteUri, credentials)
        {
        }
    }
}
