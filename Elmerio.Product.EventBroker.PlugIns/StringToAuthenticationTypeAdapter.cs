using System.DirectoryServices;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Transforms a <see cref="string "/> value into a <see cref="AuthenticationTypes"/> value.
    /// </summary>
    public class StringToAuthenticationTypeAdapter : IValueAdapter<AuthenticationTypes, string>
    {
        /// <summary>
        /// This field is static but set in every constructor, so all instances share whichever
        /// adapter was created last.
        /// </summary>
        private static IValueAdapter<AuthenticationTypes?, string> _StringToEnumAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="StringToAuthenticationTypeAdapter"/> class.
        /// </summary>
        public StringToAuthenticationTypeAdapter()
        {
            _StringToEnumAdapter = new StringToEnumeratorAdapter<AuthenticationTypes>();
        }

        /// <summary>
        /// Transforms the value of the <see cref="string"/> into an <see cref="AuthenticationTypes"/>.
        /// </summary>
        /// <param name="sourceValue">The value to transform.</param>
        /// <returns>
        /// An <see cref="AuthenticationTypes"/> with the value of the <see cref="string"/>.
        /// </returns>
        /// <exception cref="ElmerioConfigurationException">Thrown when the source value is not an <see cref="AuthenticationTypes"/>.</exception>
        public AuthenticationTypes Transform(string sourceValue)
        {
            // A null result means the string did not parse to the enum, and this is turned into a
            // configuration error naming the value that was given.
            var adapted = _StringToEnumAdapter.Transform(sourceValue);
            if (adapted == null)
            {
                throw new ElmerioConfigurationException(string.Format(ADPlugInResources.AuthenticationTypesParseTemplate, sourceValue));
            }
            return adapted.Value;
        }
    }
}
