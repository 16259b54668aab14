namespace Elmerio.Connectors
{
    using ZenmeDor;

    /// <summary>
    /// The String to User Profile Name value adapter.
    /// Converts a string value to IUserProfileName.
    /// </summary>
    public class StringToUserProfileNameAdapter : IValueAdapter<IUserProfileName, string>
    {
        private const char AuthenticationSchemaSeparator = ':';
        /// <summary>
        /// Transforms the source value.
        /// </summary>
        /// <param name="sourceValue">A value to transform.
        /// </param>
        /// <returns>The <see cref="IUserProfileName"/>.
        /// </returns>
        public IUserProfileName Transform(string sourceValue)
        {
            IUserProfileName transformedValue;
            // A colon marks a value carrying an authentication scheme. For example, "forms:jdoe"
            // yields the scheme "forms" and the account name "jdoe".
            if (sourceValue.IndexOfAny(new[] {AuthenticationSchemaSeparator}) != -1)
            {
                var splitValues = sourceValue.Split(AuthenticationSchemaSeparator);
                transformedValue = new UserProfileName(splitValues[0], NetworkIdentity.CreateFromAccountName(splitValues[1]));
            }
            else
            {
                // Without a colon, the whole text is the account name and the scheme is an empty
                // string rather than null.
                transformedValue = new UserProfileName(string.Empty, NetworkIdentity.CreateFromAccountName(sourceValue));
            }

            return transformedValue;
        }
    }
}
