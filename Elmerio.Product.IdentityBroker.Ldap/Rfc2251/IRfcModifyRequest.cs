using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Filters;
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
