/*
 * Holds one decoded modify change: its operation, the attribute it targets and its raw value
 * octets.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker.ModifyRequestOperations
{
    /// <summary>A decoded modify change.</summary>
    public class ModifyRequestOperation : IModifyRequestOperation
    {
        private readonly LDAPModifyOperation _Operation;
        private readonly string _Attribute;
        private readonly IEnumerable<byte[]> _Values;

        /// <summary>Creates the change.</summary>
        public ModifyRequestOperation(LDAPModifyOperation operation, string attribute, IEnumerable<byte[]> values)
        {
            // An operation outside the enum's defined members, such as a wire number with no named
            // value, is stored as Unspecified, so callers only ever see defined operations.
            _Operation = Enum.IsDefined(typeof(LDAPModifyOperation), operation) ? operation : LDAPModifyOperation.Unspecified;
            _Attribute = attribute;
            // The values are kept as given, and callers enumerate them as passed in.
            _Values = values;
        }

        /// <inheritdoc />
        public LDAPModifyOperation GetOperation()
        {
            return _Operation;
        }

        /// <inheritdoc />
        public string GetAttribute()
        {
            return _Attribute;
        }

        /// <inheritdoc />
        public IEnumerable<byte[]> GetValues()
        {
            return _Values;
        }
    }
}
