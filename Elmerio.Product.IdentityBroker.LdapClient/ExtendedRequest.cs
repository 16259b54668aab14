namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Class to model an LDAP extended request.
    /// </summary>
    public class ExtendedRequest : AbstractSequenceRequest
    {
        /// <summary>
        /// Application tag 23 marks an extended request; a constructed tag is used because the body
        /// is a sequence of the name and an optional value.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Application(23, true);

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedRequest"/> class
        /// </summary>
        /// <param name="contents">The BER encoded content of this instance.</param>
        public ExtendedRequest(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedRequest"/> class.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="requestValue">The request value.</param>
        public ExtendedRequest(string requestName, byte[] requestValue)
            : base(DefinedTag, new Asn1OctetString(Context(0, false), requestName), new Asn1OctetString(Context(1, false), requestValue))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedRequest"/> class.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <param name="requestValue">The request value, sent whole (tag, length and contents) as the requestValue octets.</param>
        public ExtendedRequest(string requestName, Asn1Object requestValue)
            : this(requestName, requestValue.EncodedBytes)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedRequest"/> class.
        /// </summary>
        /// <param name="requestName">Name of the request.</param>
        /// <remarks>The request value is left out, as RFC 4511 4.12 allows and StartTLS requires.</remarks>
        public ExtendedRequest(string requestName)
            : base(DefinedTag, new Asn1OctetString(Context(0, false), requestName))
        {
        }

        /// <summary>
        /// Gets the name of the type of ASN.1 object represented by the derived class.
        /// </summary>
        /// <value>The name of the type of the object.</value>
        public override string ObjectTypeName
        {
            get { return LdapResources.ExtendedRequestObjectTypeName; }
        }
    }
}
