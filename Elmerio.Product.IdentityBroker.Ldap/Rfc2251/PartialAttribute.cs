using System;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Rfc4511
{
    /// <summary>PartialAttribute ::= SEQUENCE { type AttributeDescription, vals SET OF AttributeValue }.</summary>
    public class PartialAttribute : Asn1Sequence
    {
        /// <summary>Creates the attribute with its values.</summary>
        public PartialAttribute(AttributeDescription type, IEnumerable<Asn1OctetString> values)
        {
            if (type == null) throw new ArgumentNullException("type");
            Add(type);
            Add(new Asn1Set((values ?? Enumerable.Empty<Asn1OctetString>()).Where(value => value != null).Select(value => new Asn1OctetString(value.GetOctets())).Cast<Asn1Object>()));
        }

        /// <summary>Creates the attribute with one value.</summary>
        public PartialAttribute(AttributeDescription type, Asn1OctetString value)
            : this(type, new[] { value })
        {
        }
    }
}
