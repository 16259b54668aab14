namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// 4.9 Modify DN Operation
    /// The Modify DN Operation allows a client to change the leftmost (least
    /// significant) component of the name of an entry in the directory, or to
    /// move a subtree of entries to a new location in the directory.
    /// The Modify DN Request is defined as follows:
    ///     ModifyDNRequest ::= [APPLICATION 12] SEQUENCE {
    ///         entry           LDAPDN,
    ///         newrdn          RelativeLDAPDN,
    ///         deleteoldrdn    BOOLEAN,
    ///         newSuperior     [0] LDAPDN OPTIONAL }
    /// </summary>
    public class ModifyDNRequest : AbstractSequenceRequest
    {
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(12, true);

        public ModifyDNRequest(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// Writes newSuperior with context tag 0 so the entry is moved under that parent as well as
        /// renamed.
        /// </summary>
        public ModifyDNRequest(string dn, string newRdn, string newSuperior, bool deleteOldRdn = true)
            : base(DefinedTag,
                   (Asn1OctetString)dn,
                   (Asn1OctetString)newRdn,
                   (Asn1Boolean)deleteOldRdn,
                   new Asn1OctetString(Asn1Tag.Context(0, false), newSuperior))
        {
        }

        /// <summary>
        /// Without newSuperior the entry keeps its parent and only its RDN changes.
        /// </summary>
        public ModifyDNRequest(string dn, string newRdn, bool deleteOldRdn = true)
            : base(DefinedTag,
                   (Asn1OctetString)dn,
                   (Asn1OctetString)newRdn,
                   (Asn1Boolean)deleteOldRdn)
        {
        }

        public override string ObjectTypeName { get { return LdapResources.ModifyDNRequestObjectTypeName; } }
    }
}
