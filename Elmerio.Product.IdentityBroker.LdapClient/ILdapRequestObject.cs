/*
 * Combines the request and ASN.1 object contracts and adds a list of controls.
 */
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    ///  Request interface.
    /// </summary>
    public interface ILdapRequestObject : ILdapRequest, IAsn1Object
    {
        IList<IControl> Controls { get; }
    }
}
