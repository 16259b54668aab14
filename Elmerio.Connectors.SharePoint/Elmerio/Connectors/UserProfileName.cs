namespace Elmerio.Connectors
{
    using System;

	 /// <summary>
    /// The User Profile Name.
    /// </summary>
    public class UserProfileName : IUserProfileName
    {
        /// <summary>
        /// The account name.
        /// </summary>
		private readonly INetworkIdentity _AccountName;
        /// <summary>
        /// The authentication schema.
        /// </summary>
        private readonly string _AuthenticationSchema;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserProfileName"/> class.
        /// </summary>
        /// <param name="authenticationSchema">
        /// The authentication schema.
        /// </param>
        /// <param name="accountName">
        /// The account name.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Account name is null.
        /// </exception>
        public UserProfileName(string authenticationSchema, INetworkIdentity accountName)
        {
            // The account name is required, while the scheme may be empty or null. Rejecting null
            // here means AccountName never returns null.
            if (accountName == null)
            {
                throw new ArgumentNullException("accountName");
            }

            // Both fields are readonly and set only here, so an instance keeps the same scheme and
            // account name for its whole lifetime.
            this._AuthenticationSchema = authenticationSchema;
            this._AccountName = accountName;
        }

        /// <summary>
        /// Gets AuthenticationSchema.
        /// </summary>
        public string AuthenticationSchema
        {
            get
            {
                // Returns the scheme exactly as it was given, which may be empty or null.
                return this._AuthenticationSchema;
            }
        }

        /// <summary>
        /// Gets AccountName.
        /// </summary>
        public INetworkIdentity AccountName
        {
            get
            {
                return this._AccountName;
            }
        }
    }
}
