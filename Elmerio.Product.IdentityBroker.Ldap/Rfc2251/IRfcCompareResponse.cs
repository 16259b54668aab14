using System.Collections.Generic;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Compare response.</summary>
    public interface IRfcCompareResponse : IRfcResponse
    {
    }
}
