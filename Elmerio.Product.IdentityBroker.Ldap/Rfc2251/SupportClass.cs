using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Conversions between signed and unsigned octet arrays.
    /// </summary>
    public static class SupportClass
    {
        /// <summary>Signed to unsigned octets.</summary>
        public static byte[] ToByteArray(sbyte[] value)
        {
            if (value == null) return null;
            var result = new byte[value.Length];
            Buffer.BlockCopy(value, 0, result, 0, value.Length);
            return result;
        }

        /// <summary>Unsigned to signed octets.</summary>
        public static sbyte[] ToSByteArray(byte[] value)
        {
            if (value == null) return null;
            var result = new sbyte[value.Length];
            Buffer.BlockCopy(value, 0, result, 0, value.Length);
            return result;
        }
    }
}
