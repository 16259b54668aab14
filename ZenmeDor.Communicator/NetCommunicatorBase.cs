using System;
using System.Security.Cryptography.X509Certificates;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents a network communicator using the Framework.Communicator plug-in model.
    /// </summary>
    /// <typeparam name="TNetCommunicatorInformation">The type of network communicator information used by the communicator.</typeparam>
    public abstract class NetCommunicatorBase<TNetCommunicatorInformation> : CredentialsCommunicatorBase<TNetCommunicatorInformation>, INetCommunicator where TNetCommunicatorInformation : INetCommunicatorInformation
    {
        /// <summary>
        /// Initializes the network communicator.
        /// </summary>
        /// <param name="communicatorInformation">The communicator information to be used by the network communicator.</param>
        protected NetCommunicatorBase(TNetCommunicatorInformation communicatorInformation) : base(communicatorInformation) { }

        /// <summary>
        /// Applies network communicator information to a network consumer.
        /// </summary>
        /// <param name="netConsumer">The network consumer that is to use the communicator information.</param>
        protected void SetNet(INetConsumer netConsumer)
        {
            // The consumer's certificates are replaced, not added to, so certificates set on it
            // earlier are lost.
            netConsumer.Certificates = this.CommunicatorInformation.Certificates;

            // The validator is attached only when verification is asked for; with level None, no
            // callback is registered for this URI.
            if (this.CommunicatorInformation.CertificateValidation.VerificationLevel != CertificateVerificationLevel.None)
            {
                // The validator is keyed by the peer URI rather than attached to the consumer, so
                // it applies to that peer and not only to this consumer.
                CertificateValidator.AttachValidator(this.CommunicatorInformation.Uri, this.CommunicatorInformation.CertificateValidation);
            }

            netConsumer.Preauthenticate = this.CommunicatorInformation.Preauthenticate;

            // When the default timeout is used, the consumer's own timeout is left as it is and
            // the configured value is ignored.
            if (!this.CommunicatorInformation.UseDefaultTimeout)
            {
                netConsumer.Timeout = this.CommunicatorInformation.Timeout;
            }
        }
    }
}
