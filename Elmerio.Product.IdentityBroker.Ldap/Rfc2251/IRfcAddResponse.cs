using System.Collections.Generic;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Add response.</summary>
    public interface IRfcAddResponse : IRfcResponse
    {
    }
}
