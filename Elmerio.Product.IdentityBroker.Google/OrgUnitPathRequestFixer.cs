/*
 * Removes every leading forward slash from a path, so /Sales/East becomes Sales/East and / becomes
 * empty; a null input comes back as null.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using ZenmeDor;

    public class OrgUnitPathRequestFixer : IValueAdapter<string, string>
    {
        private const char ForwardSlash = '/';

        public string Transform(string sourceValue)
        {
            if (sourceValue == null)
            {
                return null;
            }
            return sourceValue.TrimStart(ForwardSlash);
        }
    }
}
