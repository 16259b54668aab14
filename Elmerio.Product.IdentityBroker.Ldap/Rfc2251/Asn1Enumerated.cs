namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 ENUMERATED.</summary>
    public class Asn1Enumerated : Asn1Numeric, IAsn1Enumerated
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 10;

        /// <summary>Creates the value.</summary>
        public Asn1Enumerated(int value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG), value)
        {
        }
    }
}
