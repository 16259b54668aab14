namespace ZenmeDor.Communicator
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>Credentials of a communicator, as edited in the studio.</summary>
    public class CredentialsCommunicatorViewInformation
    {
        /// <summary>Gets or sets which credentials are given.</summary>
        public CredentialsOptions CredentialsOptions { get; set; }

        /// <summary>Gets or sets the user name (with <see cref="ZenmeDor.Communicator.CredentialsOptions.PerAllocatedUser"/>).</summary>
        public string UserName { get; set; }

        /// <summary>Gets or sets the password (with <see cref="ZenmeDor.Communicator.CredentialsOptions.PerAllocatedUser"/>).</summary>
        [DataType(DataType.Password)]
        public string Password { get; set; }
    }
}
