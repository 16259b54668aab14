using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>UnbindRequest [APPLICATION 2].</summary>
    public class RfcUnbindRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcUnbindRequest()
            : base(LogicalRequestType.Unbind, null)
        {
        }
    }
}
