using System;
using System.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Basic Encoding Rules encoder (definite lengths, as LDAP requires).
    /// </summary>
    public class LBEREncoder
    {
        /// <summary>Encodes a value.</summary>
        public byte[] Encode(Asn1Object value)
        {
            if (value == null) throw new ArgumentNullException("value");
            var content = value.GetContent(this);
            using (var stream = new MemoryStream())
            {
                value.Identifier.Encode(stream);
                Asn1Length.Encode(stream, content.Length);
                stream.Write(content, 0, content.Length);
                return stream.ToArray();
            }
        }
    }
}
