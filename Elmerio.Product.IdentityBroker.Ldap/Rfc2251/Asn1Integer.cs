namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 INTEGER.</summary>
    public class Asn1Integer : Asn1Numeric
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 2;

        /// <summary>Creates the value.</summary>
        public Asn1Integer(long value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG), value)
        {
        }
    }
}
