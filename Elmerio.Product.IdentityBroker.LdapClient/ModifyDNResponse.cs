/*
 * Decodes a Modify DN response, an LdapResult carried under application tag 13.
 */
namespace Elmerio.Product.IdentityBroker
{
    public class ModifyDNResponse : LdapResult
    {
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(13, true);

        /// <summary>
        /// Used when parsing received response bytes.
        /// </summary>
        public ModifyDNResponse(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        public override string ObjectTypeName { get { return LdapResources.ModifyDNResponseObjectTypeName; } }
    }
}
