using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 OCTET STRING; text is held as UTF-8.</summary>
    public class Asn1OctetString : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 4;

        private readonly byte[] _Content;

        /// <summary>Creates the value from text (UTF-8).</summary>
        public Asn1OctetString(string value)
            : this(Encoding.UTF8.GetBytes(value ?? string.Empty))
        {
        }

        /// <summary>Creates the value from octets.</summary>
        public Asn1OctetString(byte[] value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG))
        {
            _Content = value ?? new byte[0];
        }

        /// <summary>Creates the value from signed octets.</summary>
        public Asn1OctetString(sbyte[] value)
            : this(SupportClass.ToByteArray(value))
        {
        }

        /// <summary>Creates the value from octets under another identifier.</summary>
        public Asn1OctetString(Asn1Identifier identifier, byte[] value)
            : base(identifier)
        {
            _Content = value ?? new byte[0];
        }

        /// <summary>The octets.</summary>
        public byte[] GetOctets()
        {
            return _Content;
        }

        /// <summary>The octets as signed bytes.</summary>
        public sbyte[] ByteValue()
        {
            return SupportClass.ToSByteArray(_Content);
        }

        /// <summary>The octets read as UTF-8 text.</summary>
        public string StringValue()
        {
            return Encoding.UTF8.GetString(_Content);
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return _Content;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return StringValue();
        }

        /// <summary>Text to octet string.</summary>
        public static implicit operator Asn1OctetString(string value)
        {
            return new Asn1OctetString(value);
        }

        /// <summary>Octet string to text.</summary>
        public static explicit operator string(Asn1OctetString value)
        {
            return value == null ? null : value.StringValue();
        }
    }
}
