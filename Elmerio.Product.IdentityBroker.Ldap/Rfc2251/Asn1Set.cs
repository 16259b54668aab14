using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 SET.</summary>
    public class Asn1Set : Asn1Sequence
    {
        /// <summary>The universal tag number.</summary>
        public new const int TAG = 17;

        /// <summary>Creates a set of the given values.</summary>
        public Asn1Set(IEnumerable<Asn1Object> content)
            : base(new Asn1Identifier(Asn1Identifier.Universal, true, TAG))
        {
            foreach (var item in content) Add(item);
        }
    }
}
