namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents the results of an LDAP SearchRequest.
    /// </summary>
    public class SearchResultDone : LdapResult
    {
        /// <summary>
        /// Defined constructor tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(5, true);

        /// <summary>
        /// Low-level deserialization,
        /// </summary>
        /// <param name="contents"></param>
        public SearchResultDone(byte[] contents) : base(DefinedTag, contents) { }

        /// <summary>
        /// Type name.
        /// </summary>
        public override string ObjectTypeName => LdapResources.SearchResultDoneObjectTypeName;
    }
}
