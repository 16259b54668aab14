namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Keeps the path up to and including the last slash, for example "/Sales/East" gives
    /// "/Sales/".
    /// </summary>
    public class OrgUnitParentAdapter : IValueAdapter<string, string>
    {
        /// <exception cref="ArgumentNullException">
        /// sourceValue is null.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// sourceValue is an empty string.
        /// </exception>
        public string Transform(string sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");
            // Empty input is rejected, although a path with no slash would also give an empty
            // result.
            if (sourceValue.Length == 0) throw new ArgumentOutOfRangeException("sourceValue");

            // Take everything before the last forward slash, this value should be the parent OUs full path
            return sourceValue.Substring(0, sourceValue.LastIndexOf('/') + 1);
        }
    }
}
