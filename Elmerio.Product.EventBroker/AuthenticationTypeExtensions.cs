/*
 * Combines a list of authentication type names into a single AuthenticationTypes flag value.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;

namespace Elmerio.Product.EventBroker
{
    static public class AuthenticationTypeExtensions
    {
        static readonly StringToAuthenticationTypeAdapter StringToAuthenticationTypeAdapter = new StringToAuthenticationTypeAdapter();

        static public AuthenticationTypes AuthenticationTypeStringToEnum(this IEnumerable<string> types)
        {
            var ret = AuthenticationTypes.None;

            if (types != null)
            {
                // Each name is converted and ORed in, starting from None; for example, Secure and
                // Sealing give Secure | Sealing. A null or empty list yields None.
                ret = types.Aggregate(ret, (current, type) => current | StringToAuthenticationTypeAdapter.Transform(type));
            }

            return ret;
        }
    }
}
