/*
 * Holds a modify request's list of attribute changes and reclassifies it as a password set or
 * change when every change targets userPassword.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>ModifyRequest [APPLICATION 6].</summary>
    public class RfcModifyRequest : RfcRequestBase, IRfcModifyRequest
    {
        private readonly IList<IModifyRequestOperation> _Modifications;

        /// <summary>Creates the request.</summary>
        public RfcModifyRequest(string entry, IList<IModifyRequestOperation> modifications)
            : base(LogicalRequestType.Modify, entry)
        {
            _Modifications = modifications;
            // A modify that only touches userPassword sets or changes the password.
            if (_Modifications.Count > 0 && _Modifications.All(op => string.Equals(op.GetAttribute(), RfcAddRequest.UserPasswordAttribute, StringComparison.OrdinalIgnoreCase)))
            {
                RequestType = LogicalRequestType.ModifySetOrChangePassword;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IModifyRequestOperation> GetModifications()
        {
            return _Modifications;
        }
    }
}
