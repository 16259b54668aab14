namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Defines which credentials a communicator presents to its peer.
    /// </summary>
    public enum CredentialsOptions
    {
        /// <summary>
        /// No credentials are presented.
        /// </summary>
        None,

        /// <summary>
        /// The credentials of the account the process runs as are presented.
        /// </summary>
        DefaultCredentials,

        /// <summary>
        /// The user name and password allocated to the communicator are presented.
        /// </summary>
        PerAllocatedUser
    }
}
