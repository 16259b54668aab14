/*
 * Represents an LDAP extended request, encoding its name and optional value into an APPLICATION 23
 * sequence and mapping well-known OIDs to a logical request type. It implements IRfcRequest
 * directly rather than through the common request base, so it carries no target DN.
 */
using System.Text;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// ExtendedRequest [APPLICATION 23] ::= SEQUENCE { requestName [0], requestValue [1] OPTIONAL }.
    /// </summary>
    public class RfcExtendedRequest : Asn1Sequence, IRfcRequest
    {
        /// <summary>StartTLS (RFC 4511).</summary>
        public const string StartTLSOid = LDAPExtensions.LDAPExtensionOids.StartTLS;
        /// <summary>Password modify (RFC 3062).</summary>
        public const string PasswordModifyOid = LDAPExtensions.LDAPExtensionOids.PasswordModify;
        /// <summary>StartLBURPRequest (RFC 4373).</summary>
        public const string StartLBURPOid = LDAPExtensions.LDAPExtensionOids.StartLBURP;
        /// <summary>EndLBURPRequest (RFC 4373).</summary>
        public const string EndLBURPOid = LDAPExtensions.LDAPExtensionOids.EndLBURP;
        /// <summary>LBURPUpdateRequest (RFC 4373).</summary>
        public const string LBURPUpdateOid = LDAPExtensions.LDAPExtensionOids.LBURPUpdate;

        /// <summary>Creates the request from its parts.</summary>
        public RfcExtendedRequest(string requestName, byte[] requestValue)
            : base(new Asn1Identifier(Asn1Identifier.Application, true, 23))
        {
            RequestName = requestName;
            RequestValue = requestValue;
            // The name is encoded as UTF-8 under primitive context tag [0]. A null name makes
            // Encoding.UTF8.GetBytes throw ArgumentNullException.
            Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 0), Encoding.UTF8.GetBytes(requestName)));
            // Only a null value omits the [1] element. An empty array still encodes an empty [1],
            // so the two cases stay distinguishable.
            if (requestValue != null) Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 1), requestValue));
            // The match is exact and case-sensitive on the OID text. StartTLS, password modify and
            // the three LBURP OIDs get their own types; any other name falls to Extended.
            switch (requestName)
            {
                case StartTLSOid: RequestType = LogicalRequestType.StartTLS; break;
                case PasswordModifyOid: RequestType = LogicalRequestType.PasswordModify; break;
                case StartLBURPOid: RequestType = LogicalRequestType.BulkStart; break;
                case EndLBURPOid: RequestType = LogicalRequestType.BulkEnd; break;
                case LBURPUpdateOid: RequestType = LogicalRequestType.BulkUpdate; break;
                default: RequestType = LogicalRequestType.Extended; break;
            }
        }

        /// <summary>The request OID.</summary>
        public string RequestName { get; private set; }

        /// <summary>The request value octets, or null.</summary>
        public byte[] RequestValue { get; private set; }

        /// <inheritdoc />
        public LogicalRequestType RequestType { get; private set; }

        /// <inheritdoc />
        public DistinguishedName RequestDN
        {
            // Extended operations name no entry, so this is always null.
            get { return null; }
        }
    }
}
