/*
 * Turns a user profile name into one string, putting the authentication schema and a colon before
 * the account name when a schema is set.
 */
using System;
using ZenmeDor;

namespace Elmerio.Connectors
{
    public class UserProfileNameToStringAdapter : IValueAdapter<String, IUserProfileName>
    {
        public String Transform(IUserProfileName sourceValue)
        {
            if (sourceValue == null) { throw new ArgumentNullException("sourceValue");}

            // For schema "A" and account "B" this returns "A:B", while a null or empty schema
            // returns only the account name.
            return String.IsNullOrEmpty(sourceValue.AuthenticationSchema) ? sourceValue.AccountName.ToString() : String.Format("{0}:{1}", sourceValue.AuthenticationSchema, sourceValue.AccountName);
        }
    }
}
