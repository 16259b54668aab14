/*
 * Base for INTEGER and ENUMERATED: holds a long and encodes it as the shortest big-endian
 * two's-complement content, and decodes such content back to a long.
 */
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Base of the numeric values INTEGER and ENUMERATED.
    /// </summary>
    public abstract class Asn1Numeric : Asn1Object
    {
        private readonly long _Value;

        /// <summary>Creates the value.</summary>
        protected Asn1Numeric(Asn1Identifier identifier, long value)
            : base(identifier)
        {
            _Value = value;
        }

        /// <summary>The value as an int.</summary>
        public int IntValue()
        {
            // The cast keeps only the low 32 bits, so a value outside the int range does not come
            // back unchanged.
            return (int)_Value;
        }

        /// <summary>The value as a long.</summary>
        public long LongValue()
        {
            return _Value;
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            var bytes = new List<byte>();
            var value = _Value;
            // Octets are taken from the low end and put in front until the rest is pure sign. For
            // 128 the first octet is 0x80 with 0 left, but its top bit is set, so a 0x00 is added,
            // giving 00 80; for -1 one FF is enough; for 0 one 00.
            do
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            while (!(value == 0 && (bytes[0] & 0x80) == 0) && !(value == -1 && (bytes[0] & 0x80) != 0));
            return bytes.ToArray();
        }

        /// <summary>Decodes two's-complement content octets.</summary>
        public static long DecodeContent(byte[] content)
        {
            if (content == null || content.Length == 0) return 0;
            // The sbyte cast sign-extends the first octet, so FF 7F decodes to -129. Null or empty
            // content gives 0, and octets beyond eight push the high bits out.
            long value = (sbyte)content[0];
            for (var i = 1; i < content.Length; i++) value = (value << 8) | content[i];
            return value;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
