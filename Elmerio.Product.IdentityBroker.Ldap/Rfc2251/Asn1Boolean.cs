/*
 * Holds one ASN.1 BOOLEAN under universal tag 1 and encodes it as a single content octet.
 */
namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 BOOLEAN.</summary>
    public class Asn1Boolean : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 1;

        /// <summary>FALSE.</summary>
        public static readonly Asn1Boolean False = new Asn1Boolean(false);

        /// <summary>TRUE.</summary>
        public static readonly Asn1Boolean True = new Asn1Boolean(true);

        private readonly bool _Value;

        /// <summary>Creates the value.</summary>
        public Asn1Boolean(bool value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG))
        {
            // The value is fixed at construction, which lets the shared True and False instances
            // be reused.
            _Value = value;
        }

        /// <summary>The value.</summary>
        public bool BooleanValue()
        {
            return _Value;
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            // TRUE becomes 0xFF and FALSE 0x00; the content is always exactly one octet.
            return new[] { _Value ? (byte)0xFF : (byte)0x00 };
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _Value ? "TRUE" : "FALSE";
        }
    }
}
