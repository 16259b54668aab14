using System.Net;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents the credentials a communicator uses to authenticate with its peer.
    /// </summary>
    public interface ICredentialsCommunicatorInformation
    {
        /// <summary>
        /// Gets which credentials to present.
        /// </summary>
        CredentialsOptions CredentialsOptions { get; }

        /// <summary>
        /// Gets the credentials allocated to the communicator, used with <c>PerAllocatedUser</c>.
        /// </summary>
        ICredentials CustomCredentials { get; }
    }
}
