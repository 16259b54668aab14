namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    /// Returns the last segment, for example "/Sales/East" gives "East". A trailing slash gives an
    /// empty string.
    /// </summary>
    public class OrgUnitNameAdapter : IValueAdapter<string, string>
    {
        /// <exception cref="ArgumentNullException">
        /// sourceValue is null.
        /// </exception>
        public string Transform(string sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // Takes the last part after the last forward slash, which should be the OU Name
            return sourceValue.Split('/').LastOrDefault();
        }
    }
}
