namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 NULL.</summary>
    public class Asn1Null : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 5;

        /// <summary>Creates the value.</summary>
        public Asn1Null()
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG))
        {
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return new byte[0];
        }
    }
}
