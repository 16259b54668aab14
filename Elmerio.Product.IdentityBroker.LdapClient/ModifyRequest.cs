using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// 4.6 Modify Operation
    /// The Modify Operation allows a client to request that a modification of
    /// an entry be performed on its behalf by a server.  The Modify Request
    /// is defined as follows:
    ///     ModifyRequest ::= [APPLICATION 6] SEQUENCE {
    ///          object          LDAPDN,
    ///          changes         SEQUENCE OF change SEQUENCE {
    ///               operation       ENUMERATED {
    ///                    add     (0),
    ///                    delete  (1),
    ///                    replace (2),
    ///                    ...  },
    ///               modification    PartialAttribute } }
    /// </summary>
    public class ModifyRequest : AbstractSequenceRequest
    {
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(6, true);

        public ModifyRequest(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// The changes are wrapped in one sequence after the DN; an empty list still yields an
        /// empty changes sequence.
        /// </summary>
        public ModifyRequest(string dn, IEnumerable<LdapAttributeChange> attributeChanges)
            : base(DefinedTag, (Asn1OctetString)dn, new Asn1Sequence(attributeChanges))
        {
        }

        /// <summary>
        /// Lets callers pass the changes inline; the order given is the order encoded.
        /// </summary>
        public ModifyRequest(string dn, params LdapAttributeChange[] attributeChanges)
            : this(dn, attributeChanges.AsEnumerable())
        {
        }

        public override string ObjectTypeName { get { return LdapResources.ModifyRequestObjectTypeName; } }
    }
}
