using System;
using System.Net;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Represents a communicator that authenticates with its peer using configured credentials.
    /// </summary>
    /// <typeparam name="TCommunicatorInformation">The type of communicator information used by the communicator.</typeparam>
    public abstract class CredentialsCommunicatorBase<TCommunicatorInformation>
        where TCommunicatorInformation : ICredentialsCommunicatorInformation
    {
        /// <summary>
        /// Initializes the communicator.
        /// </summary>
        /// <param name="communicatorInformation">The communicator information to be used by the communicator.</param>
        protected CredentialsCommunicatorBase(TCommunicatorInformation communicatorInformation)
        {
            if (communicatorInformation == null)
            {
                throw new ArgumentNullException("communicatorInformation");
            }

            this.CommunicatorInformation = communicatorInformation;
        }

        /// <summary>
        /// Gets the communicator information.
        /// </summary>
        protected TCommunicatorInformation CommunicatorInformation { get; private set; }

        /// <summary>
        /// Gets the credentials to present to the peer, as chosen by the credentials options.
        /// </summary>
        protected ICredentials Credentials
        {
            get
            {
                switch (this.CommunicatorInformation.CredentialsOptions)
                {
                    case CredentialsOptions.DefaultCredentials:
                        return CredentialCache.DefaultCredentials;
                    case CredentialsOptions.PerAllocatedUser:
                        return this.CommunicatorInformation.CustomCredentials;
                    default:
                        return null;
                }
            }
        }
    }
}
