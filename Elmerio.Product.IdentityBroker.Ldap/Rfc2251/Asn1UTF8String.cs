using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 UTF8String.</summary>
    public class Asn1UTF8String : Asn1OctetString
    {
        /// <summary>The universal tag number.</summary>
        public new const int TAG = 12;

        /// <summary>Creates the value.</summary>
        public Asn1UTF8String(string value)
            : base(new Asn1Identifier(Asn1Identifier.Universal, false, TAG), Encoding.UTF8.GetBytes(value ?? string.Empty))
        {
        }
    }
}
