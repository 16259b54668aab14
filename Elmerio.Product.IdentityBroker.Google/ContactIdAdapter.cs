namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Keeps only the text after the last slash, for example "a/b/123" gives "123". Input with no
    /// slash is returned whole.
    /// </summary>
    public class ContactIdAdapter : IValueAdapter<string, string>
    {
        /// <exception cref="ArgumentNullException">
        /// sourceValue is null.
        /// </exception>
        public string Transform(string sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // Takes the id from the end of the url (everything after the last forward slash)
            return sourceValue.Substring(sourceValue.LastIndexOf('/') + 1);
        }
    }
}
