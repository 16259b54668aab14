using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Base of every ASN.1 value that the gateway encodes.
    /// </summary>
    public abstract class Asn1Object
    {
        /// <summary>
        /// Creates the value with its identifier.
        /// </summary>
        protected Asn1Object(Asn1Identifier identifier)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// The identifier written when the value is encoded; replacing it gives implicit tagging.
        /// </summary>
        public Asn1Identifier Identifier { get; set; }

        /// <summary>
        /// The content octets.
        /// </summary>
        public abstract byte[] GetContent(LBEREncoder encoder);

        /// <summary>
        /// The whole BER encoding as signed bytes.
        /// </summary>
        public sbyte[] GetEncoding(LBEREncoder encoder)
        {
            if (encoder == null) throw new ArgumentNullException("encoder");
            return SupportClass.ToSByteArray(encoder.Encode(this));
        }
    }
}
