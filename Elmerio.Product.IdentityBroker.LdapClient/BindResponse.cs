namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Implements the bind response as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - 4.2.2</para>
    /// </remarks>
    public class BindResponse : LdapResult
    {
        /// <summary>
        /// Application tag 1 marks a bind response; only the standard result fields are read.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(1, true);

        public BindResponse(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        public override string ObjectTypeName
        {
            get { return LdapResources.BindResponseObjectTypeName; }
        }
    }
}
