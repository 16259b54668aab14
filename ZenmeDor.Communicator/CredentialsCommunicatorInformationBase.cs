using System.Net;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents the credentials a communicator uses to authenticate with its peer.
    /// </summary>
    public abstract class CredentialsCommunicatorInformationBase : ICredentialsCommunicatorInformation
    {
        /// <summary>
        /// Initializes the credentials communicator information.
        /// </summary>
        /// <param name="credentialsOptions">The credentials options to use for authenticating with the peer.</param>
        /// <param name="customCredentials">The named or unnamed credentials for authenticating with the peer.</param>
        protected CredentialsCommunicatorInformationBase(CredentialsOptions credentialsOptions, ICredentials customCredentials)
        {
            this.CredentialsOptions = credentialsOptions;
            this.CustomCredentials = customCredentials;
        }

        /// <summary>
        /// Gets and sets which credentials to present to the peer.
        /// </summary>
        public CredentialsOptions CredentialsOptions { get; set; }

        /// <summary>
        /// Gets and sets the credentials allocated to the communicator.
        /// </summary>
        public ICredentials CustomCredentials { get; set; }
    }
}
