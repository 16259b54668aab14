namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents an <![CDATA[<DelRespose>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - Section 4.8</para>
    /// </remarks>
    public class DeleteResponse : LdapResult
    {
        /// <summary>
        /// Application tag 11 marks a delete response with only the standard result fields.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(11, true);

        public DeleteResponse(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.DeleteResponseObjectTypeName; }
        }
    }
}
