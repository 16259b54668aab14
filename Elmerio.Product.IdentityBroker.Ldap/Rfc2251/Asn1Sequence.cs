using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>ASN.1 SEQUENCE (and, with another identifier, any constructed value).</summary>
    public class Asn1Sequence : Asn1Object
    {
        /// <summary>The universal tag number.</summary>
        public const int TAG = 16;

        private readonly List<Asn1Object> _Content = new List<Asn1Object>();

        /// <summary>Creates an empty sequence.</summary>
        public Asn1Sequence()
            : base(new Asn1Identifier(Asn1Identifier.Universal, true, TAG))
        {
        }

        /// <summary>Creates an empty constructed value under the given identifier.</summary>
        public Asn1Sequence(Asn1Identifier identifier)
            : base(identifier)
        {
        }

        /// <summary>Creates a sequence of the given values.</summary>
        public Asn1Sequence(IEnumerable<Asn1Object> content)
            : this()
        {
            if (content != null) _Content.AddRange(content.Where(item => item != null));
        }

        /// <summary>Adds a value; null is skipped.</summary>
        public void Add(Asn1Object value)
        {
            if (value != null) _Content.Add(value);
        }

        /// <summary>The number of values.</summary>
        public int Count
        {
            get { return _Content.Count; }
        }

        /// <summary>The value at the index.</summary>
        public Asn1Object Get(int index)
        {
            return _Content[index];
        }

        /// <summary>Replaces the value at the index.</summary>
        protected void Set(int index, Asn1Object value)
        {
            _Content[index] = value;
        }

        /// <summary>The values.</summary>
        public Asn1Object[] ToArray()
        {
            return _Content.ToArray();
        }

        /// <summary>
        /// Wraps this protocol operation in an LDAPMessage with the message id.
        /// </summary>
        public Rfc2251.RfcLdapMessage WrapResult(int messageId)
        {
            return new Rfc2251.RfcLdapMessage(this, messageId, null);
        }

        /// <summary>
        /// Wraps this protocol operation in an LDAPMessage with the message id and controls.
        /// </summary>
        public Rfc2251.RfcLdapMessage WrapResult(int messageId, Rfc2251.RfcControls controls)
        {
            return new Rfc2251.RfcLdapMessage(this, messageId, controls);
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            using (var stream = new MemoryStream())
            {
                foreach (var item in _Content)
                {
                    var bytes = encoder.Encode(item);
                    stream.Write(bytes, 0, bytes.Length);
                }
                return stream.ToArray();
            }
        }
    }
}
