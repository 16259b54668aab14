/*
 * Adds a flag test for AuthenticationTypes values.
 */
using System.DirectoryServices;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Extensions for authentication types.
    /// </summary>
    internal static class ExtensionMethods
    {
        public static bool Contains(this AuthenticationTypes types, AuthenticationTypes desiredType)
        {
            // True only if every bit of desiredType is set: Secure|Sealing contains Secure, but
            // not the reverse.
            return (types & desiredType) == desiredType;
        }
    }
}
