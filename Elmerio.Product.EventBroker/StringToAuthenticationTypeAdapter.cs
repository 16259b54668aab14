/*
 * Converts one name into an AuthenticationTypes value through a generic string-to-enum adapter,
 * and throws when that adapter gives no value.
 */
using System;
using System.DirectoryServices;

namespace Elmerio.Product.EventBroker
{
    public class StringToAuthenticationTypeAdapter : ZenmeDor.IValueAdapter<AuthenticationTypes, string>
    {
        /// <summary>
        /// This field is static and is reassigned by every constructor call, so all instances share
        /// the most recently created inner adapter.
        /// </summary>
        private static ZenmeDor.IValueAdapter<AuthenticationTypes?, string> _StringToEnumAdapter;

        public StringToAuthenticationTypeAdapter()
        {
            _StringToEnumAdapter = new StringToEnumeratorAdapter<AuthenticationTypes>();
        }

        public AuthenticationTypes Transform(string sourceValue)
        {
            var values = _StringToEnumAdapter.Transform(sourceValue);

            // A null result becomes an ArgumentException with the shared error message, so callers
            // such as AuthenticationTypeStringToEnum get an exception rather than a missing value.
            if (!values.HasValue)
                throw new System.ArgumentException(AgentSharedResources.AuthenticationTypeAdapterValueError);

            return values.Value;
        }
    }
}
