using System;
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using Elmerio.Connectors;
    using ZenmeDor;

    /// <summary>
    /// Encapsulates a conversion from a user profile name string into a user profile name.
    /// </summary>
    public class StringToUserProfileNameAdapter : IValueAdapter<IUserProfileName, string>
    {
        /// <summary>
        /// Splits an optional scheme prefix from the account name.
        /// </summary>
        private const char AuthenticationSchemaSeparator = ':';

        /// <summary>
        /// Converts a user profile name string into a user profile name.
        /// </summary>
        /// <param name="sourceValue">The user profile name string to convert.</param>
        /// <returns>
        /// A user profile name.
        /// </returns>
        public IUserProfileName Transform(string sourceValue)
        {
            UserProfileName accountName;

            // See if there's a authentication schema defined
            if (sourceValue.IndexOfAny(new[] { AuthenticationSchemaSeparator }) != -1)
            {
                //Separate the authentication schema from the domain qualified account name
                string[] tokens = sourceValue.Split(new char[] { AuthenticationSchemaSeparator });

                // Create the account name to profile segments
                accountName = new UserProfileName(tokens[0], NetworkIdentity.CreateFromAccountName(tokens[1]));
            }
            else
            {
                // Create the account name to profile segments
                accountName = new UserProfileName(string.Empty, NetworkIdentity.CreateFromAccountName(sourceValue));
            }

            return accountName;
        }
    }
}
