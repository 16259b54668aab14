/*
 * An IValue holding a byte array, compared by content and printed as Base64.
 */
using System;
using System.Linq;

namespace ZenmeDor.Value
{
    /// <summary>An octet value.</summary>
    public class BinaryValue : ValueBase<byte[]>
    {
        /// <summary>Creates the value.</summary>
        public BinaryValue(byte[] value) : base(value ?? new byte[0], ZenmeDor.ValueType.Binary) { }

        /// <inheritdoc />
        public override bool Equals(ValueBase<byte[]> other)
        {
            // Compares byte by byte, so two distinct arrays with equal bytes are equal; the
            // constructor's swap of null for an empty array keeps this side's Value non-null.
            return other != null && Value.SequenceEqual(other.Value);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Length alone is enough here: equal sequences always have equal lengths, so equal
            // values share a hash.
            return Value.Length;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return Convert.ToBase64String(Value);
        }
    }
}
