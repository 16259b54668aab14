using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.ModifyRequestOperations
{
    /// <summary>One change of a modify request.</summary>
    public interface IModifyRequestOperation
    {
        /// <summary>The operation.</summary>
        LDAPModifyOperation GetOperation();

        /// <summary>The attribute name.</summary>
        string GetAttribute();

        /// <summary>The values.</summary>
        IEnumerable<byte[]> GetValues();
    }
}
