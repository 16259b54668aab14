using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>Referral ::= SEQUENCE OF URI, tagged [3].</summary>
    public class RfcReferral : Asn1Sequence
    {
        /// <summary>Creates the referral.</summary>
        public RfcReferral(IEnumerable<string> uris)
            : base(new Asn1Identifier(Asn1Identifier.Context, true, 3))
        {
            foreach (var uri in uris) Add(new Asn1OctetString(uri));
        }
    }
}
