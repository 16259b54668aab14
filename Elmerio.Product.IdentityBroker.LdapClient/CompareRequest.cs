namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    public class CompareRequest : AbstractSequenceRequest
    {
        /// <summary>
        /// Application tag 14 marks a compare request made of the entry name and a single name and
        /// value assertion.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Application(14, true);

        public CompareRequest(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// The entry name must come before the assertion.
        /// </summary>
        public CompareRequest(string dn, AttributeValueAssertion assertion)
            : base(DefinedTag, (Asn1OctetString)dn, assertion)
        {
        }

        public CompareRequest(string dn, string attributeName, string attributeValue)
            : this(dn, new AttributeValueAssertion(attributeName, attributeValue))
        {
        }

        /// <summary>
        /// Gets the name of the type of ASN.1 object represented by the derived class.
        /// </summary>
        /// <value>The name of the type of the object.</value>
        public override string ObjectTypeName
        {
            get { return LdapResources.CompareRequestObjectTypeName; }
        }
    }
}
