using System.Collections.Generic;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The kind of work a decoded request asks for; selects the handler factory.
    /// </summary>
    public enum LogicalRequestType
    {
        /// <summary>No request (start of a bulk group).</summary>
        None,
        /// <summary>Abandon request.</summary>
        Abandon,
        /// <summary>Add request.</summary>
        Add,
        /// <summary>Add request that sets the password of an existing entry.</summary>
        AddSetPassword,
        /// <summary>Bind request.</summary>
        Bind,
        /// <summary>Search of the change log (cn=changelog).</summary>
        Changelog,
        /// <summary>Compare request.</summary>
        Compare,
        /// <summary>Delete request.</summary>
        Delete,
        /// <summary>Modify DN request.</summary>
        ModifyDn,
        /// <summary>Modify DN request (the bulk handlers' spelling).</summary>
        ModifyDN = ModifyDn,
        /// <summary>Modify request.</summary>
        Modify,
        /// <summary>Search of the root DSE.</summary>
        RootDse,
        /// <summary>Search of the subschema entry (cn=schema).</summary>
        Schema,
        /// <summary>Search request.</summary>
        Search,
        /// <summary>StartTLS extended request.</summary>
        StartTLS,
        /// <summary>LBURP start extended request.</summary>
        BulkStart,
        /// <summary>LBURP update extended request.</summary>
        BulkUpdate,
        /// <summary>LBURP end extended request.</summary>
        BulkEnd,
        /// <summary>Password modify extended request (RFC 3062).</summary>
        PasswordModify,
        /// <summary>Modify request that only sets or changes userPassword.</summary>
        ModifySetOrChangePassword,
        /// <summary>Unbind request.</summary>
        Unbind,
        /// <summary>Any other extended request.</summary>
        Extended
    }

    /// <summary>
    /// LDAP result code numbers used where a code is built from its number.
    /// </summary>
    public static class LDAPServices
    {
        /// <summary>insufficientAccessRights (50).</summary>
        public const int InsufficentAccessRights = 50;
        /// <summary>unwillingToPerform (53).</summary>
        public const int UnwillingToPerform = 53;
    }

    /// <summary>
    /// A decoded or outgoing LDAPMessage.
    /// </summary>
    public interface IRfcLdapMessage
    {
        /// <summary>The message id.</summary>
        int MessageId { get; }

        /// <summary>The DN the request targets, or null where it has none or it does not parse.</summary>
        DistinguishedName RequestDN { get; }

        /// <summary>The controls sent with the message.</summary>
        RfcControls Controls { get; }

        /// <summary>The decoded request.</summary>
        IRfcRequest GetRequest();

        /// <summary>The BER encoding.</summary>
        sbyte[] GetEncoding(LBEREncoder encoder);
    }

    /// <summary>A decoded request.</summary>
    public interface IRfcRequest
    {
        /// <summary>The kind of request.</summary>
        LogicalRequestType RequestType { get; }

        /// <summary>The DN the request targets, or null.</summary>
        DistinguishedName RequestDN { get; }
    }

    /// <summary>An LDAPResult.</summary>
    public interface IRfcResponse
    {
        /// <summary>The result code.</summary>
        IAsn1Enumerated GetResultCode();

        /// <summary>The matched DN.</summary>
        RfcLdapDN GetMatchedDN();

        /// <summary>The diagnostic message.</summary>
        RfcLdapString GetErrorMessage();
    }

    /// <summary>Add request.</summary>
    public interface IRfcAddRequest : IRfcRequest
    {
        /// <summary>The attributes, keyed by name ignoring case.</summary>
        IDictionary<string, IEnumerable<byte[]>> AttributesDictionary { get; }
    }

    /// <summary>Add response.</summary>
    public interface IRfcAddResponse : IRfcResponse
    {
    }

    /// <summary>Delete request.</summary>
    public interface IRfcDelRequest : IRfcRequest
    {
    }

    /// <summary>Delete response.</summary>
    public interface IRfcDelResponse : IRfcResponse
    {
    }

    /// <summary>Compare request.</summary>
    public interface IRfcCompareRequest : IRfcRequest
    {
        /// <summary>The assertion to test.</summary>
        RfcAttributeValueAssertion AttributeValueAssertion { get; }
    }

    /// <summary>Compare response.</summary>
    public interface IRfcCompareResponse : IRfcResponse
    {
    }

    /// <summary>Modify DN request.</summary>
    public interface IRfcModifyDNRequest : IRfcRequest
    {
        /// <summary>The new RDN.</summary>
        string NewRelativeDN { get; }

        /// <summary>Whether the old RDN values are deleted.</summary>
        bool DeleteOldRDN { get; }

        /// <summary>The new superior, when one is given.</summary>
        bool TryGetNewSuperior(out string newSuperior);
    }

    /// <summary>Modify DN response.</summary>
    public interface IRfcModifyDNResponse : IRfcResponse
    {
    }

    /// <summary>Modify response.</summary>
    public interface IRfcModifyResponse : IRfcResponse
    {
    }

    /// <summary>Search request.</summary>
    public interface IRfcSearchRequest : IRfcRequest
    {
        /// <summary>The base object.</summary>
        string BaseObject { get; }

        /// <summary>The scope.</summary>
        RfcSearchScope Scope { get; }
    }

    /// <summary>SearchResultEntry.</summary>
    public interface IRfcSearchResultEntry
    {
        /// <summary>The entry's DN.</summary>
        string ObjectName { get; }

        /// <summary>Wraps the entry in an LDAPMessage.</summary>
        RfcLdapMessage WrapResult(int messageId);
    }

    /// <summary>The attribute list of a search request.</summary>
    public interface IRfcAttributeSelection
    {
        /// <summary>The requested names.</summary>
        HashSet<string> AttributeDescriptions { get; }

        /// <summary>What the list asks for.</summary>
        RfcAttributeSelectionChoice AttributeSelectionChoice { get; }
    }

    /// <summary>A control.</summary>
    public interface IRfcControl
    {
        /// <summary>The control OID.</summary>
        RfcLdapOID ControlType { get; }

        /// <summary>Whether the control is critical.</summary>
        Asn1Boolean Criticality { get; }

        /// <summary>The control value, or null.</summary>
        Asn1OctetString ControlValue { get; }
    }

    /// <summary>A request of an LBURP transaction that is queued by sequence number.</summary>
    public interface IQueuableBulkRequest
    {
        /// <summary>The decoded request value.</summary>
        Rfc4373.IRfcBulkRequestContent Content { get; }
    }

    /// <summary>LBURP update request.</summary>
    public interface IRfcBulkUpdateRequest : IQueuableBulkRequest
    {
        /// <summary>The decoded request value.</summary>
        new Rfc4373.RfcBulkUpdateRequestContent Content { get; }
    }

    /// <summary>The failures reported by an LBURP update response.</summary>
    public interface IRfcBulkUpdateResponseOperationResultList
    {
        /// <summary>The number of results.</summary>
        int Count { get; }
    }
}

namespace Elmerio.Product.IdentityBroker.Rfc2256
{
    /// <summary>Attribute types of RFC 2256 that the gateway treats specially.</summary>
    public static class Rfc2256AttributeTypes
    {
        /// <summary>userPassword (2.5.4.35).</summary>
        public const string UserPassword = "userPassword";
    }
}

namespace Elmerio.Product.IdentityBroker.LDAPExtensions
{
    /// <summary>The extended operations the gateway serves.</summary>
    public static class LDAPExtensionOids
    {
        /// <summary>StartTLS (RFC 4511).</summary>
        public const string StartTLS = "1.3.6.1.4.1.1466.20037";
        /// <summary>Password modify (RFC 3062).</summary>
        public const string PasswordModify = "1.3.6.1.4.1.4203.1.11.1";
        /// <summary>StartLBURPRequest (RFC 4373).</summary>
        public const string StartLBURP = "1.3.6.1.1.17.1";
        /// <summary>EndLBURPRequest (RFC 4373).</summary>
        public const string EndLBURP = "1.3.6.1.1.17.3";
        /// <summary>LBURPUpdateRequest (RFC 4373).</summary>
        public const string LBURPUpdate = "1.3.6.1.1.17.5";
        /// <summary>The unsolicited notice of disconnection (RFC 4511).</summary>
        public const string NoticeOfDisconnection = "1.3.6.1.4.1.1466.20036";
    }
}
