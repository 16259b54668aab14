using System.Collections.Generic;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Modify response.</summary>
    public interface IRfcModifyResponse : IRfcResponse
    {
    }
}
