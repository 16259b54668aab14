using System.Collections.Generic;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>The members of a modify request that the handlers use.</summary>
    public interface IRfcModifyRequest : IRfcRequest
    {
        /// <summary>The changes in request order.</summary>
        IEnumerable<IModifyRequestOperation> GetModifications();
    }
}
