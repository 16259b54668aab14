using System.Collections.Generic;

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
