namespace Elmerio.Product.IdentityBroker
{
    public class CompareResponse : LdapResult
    {
        /// <summary>
        /// Application tag 15 marks a compare response; the result code carries the outcome of the
        /// compare.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(15, true);

        public CompareResponse(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// Gets the name of the type of ASN.1 object represented by the derived class.
        /// </summary>
        /// <value>The name of the type of the object.</value>
        public override string ObjectTypeName
        {
            get { return LdapResources.CompareResponseObjectTypeName; }
        }
    }
}
