using System;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IValueAdapter{TSourceValue, TTransformedValue}"/> that transform string a Google API entry Id into a single identifier.
    /// </summary>
    public class IdFromAtomIdAdapter : IValueAdapter<string, string>
    {
        #region Methods

        /// <summary>
        /// Keeps only the text after the last slash, so "a/b/123" gives "123".
        /// </summary>
        public string Transform(string sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            var lastIndex = sourceValue.LastIndexOf('/');
            // A slash at index 0 or no slash at all (-1) returns the input unchanged, so "/123"
            // stays "/123".
            if (lastIndex > 0)
                return sourceValue.Substring(lastIndex + 1);

            return sourceValue;
        }

        #endregion
    }
}
