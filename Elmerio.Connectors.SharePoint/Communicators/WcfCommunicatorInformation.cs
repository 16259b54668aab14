/*
 * Holds the immutable connection settings of a WCF communicator: endpoint address, endpoint
 * configuration name, domain, user name, password and token impersonation level.
 */
namespace ZenmeDor.Communicator
{
    using System;
    using System.Security.Principal;

    /// <summary>
    /// Where and as whom a WCF communicator connects.
    /// </summary>
    public class WcfCommunicatorInformation : IWcfCommunicatorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="WcfCommunicatorInformation"/> class.</summary>
        public WcfCommunicatorInformation(Uri endpointAddress, string endpointConfigurationName, string endpointDomain, string endpointUsername, string endpointPassword, TokenImpersonationLevel endpointTokenImpersonationLevel)
        {
            // Only the address is required. The other strings may be null or empty and are stored
            // as given, as is the impersonation level.
            if (endpointAddress == null) throw new ArgumentNullException("endpointAddress");

            EndpointAddress = endpointAddress;
            EndpointConfigurationName = endpointConfigurationName;
            EndpointDomain = endpointDomain;
            EndpointUsername = endpointUsername;
            EndpointPassword = endpointPassword;
            EndpointTokenImpersonationLevel = endpointTokenImpersonationLevel;
        }

        /// <inheritdoc />
        public Uri EndpointAddress { get; private set; }

        /// <inheritdoc />
        public string EndpointConfigurationName { get; private set; }

        /// <inheritdoc />
        public string EndpointDomain { get; private set; }

        /// <inheritdoc />
        public string EndpointUsername { get; private set; }

        /// <inheritdoc />
        public string EndpointPassword { get; private set; }

        /// <inheritdoc />
        public TokenImpersonationLevel EndpointTokenImpersonationLevel { get; private set; }
    }
}
