using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>The authentication choice of a bind.</summary>
    public abstract class RfcAuthenticationChoice
    {
    }
}
