using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.IdentityBroker.Rfc4511;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// LDAP resultCode (RFC 4511 section 4.1.9).
    /// </summary>
    public class RfcLDAPResultCode : Asn1Enumerated
    {
        /// <summary>success (0).</summary>
        public static readonly RfcLDAPResultCode Success = new RfcLDAPResultCode(0);
        /// <summary>operationsError (1).</summary>
        public static readonly RfcLDAPResultCode OperationsError = new RfcLDAPResultCode(1);
        /// <summary>protocolError (2).</summary>
        public static readonly RfcLDAPResultCode ProtocolError = new RfcLDAPResultCode(2);
        /// <summary>sizeLimitExceeded (4).</summary>
        public static readonly RfcLDAPResultCode SizeLimitExceeded = new RfcLDAPResultCode(4);
        /// <summary>compareFalse (5).</summary>
        public static readonly RfcLDAPResultCode CompareFalse = new RfcLDAPResultCode(5);
        /// <summary>compareTrue (6).</summary>
        public static readonly RfcLDAPResultCode CompareTrue = new RfcLDAPResultCode(6);
        /// <summary>authMethodNotSupported (7).</summary>
        public static readonly RfcLDAPResultCode AuthMethodNotSupported = new RfcLDAPResultCode(7);
        /// <summary>unavailableCriticalExtension (12).</summary>
        public static readonly RfcLDAPResultCode UnavailableCriticalExtension = new RfcLDAPResultCode(12);
        /// <summary>noSuchAttribute (16).</summary>
        public static readonly RfcLDAPResultCode NoSuchAttribute = new RfcLDAPResultCode(16);
        /// <summary>undefinedAttributeType (17).</summary>
        public static readonly RfcLDAPResultCode UndefinedAttributeType = new RfcLDAPResultCode(17);
        /// <summary>noSuchObject (32).</summary>
        public static readonly RfcLDAPResultCode NoSuchObject = new RfcLDAPResultCode(32);
        /// <summary>invalidDNSyntax (34).</summary>
        public static readonly RfcLDAPResultCode InvalidDNSyntax = new RfcLDAPResultCode(34);
        /// <summary>invalidCredentials (49).</summary>
        public static readonly RfcLDAPResultCode InvalidCredentials = new RfcLDAPResultCode(49);
        /// <summary>insufficientAccessRights (50).</summary>
        public static readonly RfcLDAPResultCode InsufficientAccessRights = new RfcLDAPResultCode(50);
        /// <summary>unavailable (52).</summary>
        public static readonly RfcLDAPResultCode Unavailable = new RfcLDAPResultCode(52);
        /// <summary>unwillingToPerform (53).</summary>
        public static readonly RfcLDAPResultCode UnwillingToPerform = new RfcLDAPResultCode(53);
        /// <summary>objectClassViolation (65).</summary>
        public static readonly RfcLDAPResultCode ObjectClassViolation = new RfcLDAPResultCode(65);
        /// <summary>notAllowedOnRDN (67).</summary>
        public static readonly RfcLDAPResultCode NotAllowedOnRDN = new RfcLDAPResultCode(67);
        /// <summary>entryAlreadyExists (68).</summary>
        public static readonly RfcLDAPResultCode EntryAlreadyExists = new RfcLDAPResultCode(68);
        /// <summary>other (80).</summary>
        public static readonly RfcLDAPResultCode Other = new RfcLDAPResultCode(80);
        /// <summary>other (80), under the name the bulk code uses.</summary>
        public static readonly RfcLDAPResultCode OtherError = Other;

        /// <summary>Creates a code from its number.</summary>
        public RfcLDAPResultCode(int value)
            : base(value)
        {
        }
    }

    /// <summary>
    /// LDAPResult ::= SEQUENCE { resultCode, matchedDN, diagnosticMessage, referral [3] OPTIONAL }.
    /// A plain result is sent as an ExtendedResponse unless its identifier is replaced.
    /// </summary>
    public class RfcLdapResult : Asn1Sequence, IRfcResponse
    {
        /// <summary>The identifier of an ExtendedResponse.</summary>
        protected const int ExtendedResponseTag = 24;

        private readonly RfcLDAPResultCode _ResultCode;
        private readonly RfcLdapDN _MatchedDN;
        private readonly RfcLdapString _ErrorMessage;

        /// <summary>Creates the result.</summary>
        public RfcLdapResult(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : this(ExtendedResponseTag, resultCode, matchedDN, errorMessage, referral)
        {
        }

        /// <summary>Creates the result under an application tag.</summary>
        protected RfcLdapResult(int applicationTag, RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral)
            : base(new Asn1Identifier(Asn1Identifier.Application, true, applicationTag))
        {
            if (resultCode == null) throw new ArgumentNullException("resultCode");
            _ResultCode = resultCode;
            _MatchedDN = matchedDN ?? new RfcLdapDN(string.Empty);
            _ErrorMessage = errorMessage ?? new RfcLdapString(string.Empty);
            Add(_ResultCode);
            Add(_MatchedDN);
            Add(_ErrorMessage);
            Add(referral);
        }

        /// <inheritdoc />
        public IAsn1Enumerated GetResultCode()
        {
            return _ResultCode;
        }

        /// <summary>The result code as sent.</summary>
        public RfcLDAPResultCode ResultCode
        {
            get { return _ResultCode; }
        }

        /// <inheritdoc />
        public RfcLdapDN GetMatchedDN()
        {
            return _MatchedDN;
        }

        /// <inheritdoc />
        public RfcLdapString GetErrorMessage()
        {
            return _ErrorMessage;
        }
    }

    /// <summary>Wraps typed responses in LDAPMessages.</summary>
    public static class RfcResponseExtensions
    {
        /// <summary>Wraps the response, typed as <typeparamref name="T"/>, in an LDAPMessage.</summary>
        public static RfcLdapMessage WrapResult<T>(this IRfcResponse response, int messageId)
            where T : Asn1Sequence
        {
            return ((T)response).WrapResult(messageId);
        }
    }

    /// <summary>BindResponse [APPLICATION 1].</summary>
    public class RfcBindResponse : RfcLdapResult
    {
        /// <summary>Creates the response.</summary>
        public RfcBindResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(1, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>SearchResultDone [APPLICATION 5].</summary>
    public class RfcSearchResultDone : RfcLdapResult
    {
        /// <summary>Creates the response.</summary>
        public RfcSearchResultDone(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(5, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>ModifyResponse [APPLICATION 7].</summary>
    public class RfcModifyResponse : RfcLdapResult, IRfcModifyResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcModifyResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(7, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>AddResponse [APPLICATION 9].</summary>
    public class RfcAddResponse : RfcLdapResult, IRfcAddResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcAddResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(9, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>DelResponse [APPLICATION 11].</summary>
    public class RfcDelResponse : RfcLdapResult, IRfcDelResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcDelResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(11, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>ModifyDNResponse [APPLICATION 13].</summary>
    public class RfcModifyDNResponse : RfcLdapResult, IRfcModifyDNResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcModifyDNResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(13, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>CompareResponse [APPLICATION 15].</summary>
    public class RfcCompareResponse : RfcLdapResult, IRfcCompareResponse
    {
        /// <summary>Creates the response.</summary>
        public RfcCompareResponse(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : base(15, resultCode, matchedDN, errorMessage, referral)
        {
        }
    }

    /// <summary>
    /// ExtendedResponse [APPLICATION 24] ::= { COMPONENTS OF LDAPResult, responseName [10] OPTIONAL, responseValue [11] OPTIONAL }.
    /// </summary>
    public class RfcExtendedResponse : RfcLdapResult
    {
        /// <summary>Creates the response from a result, a name and a value.</summary>
        public RfcExtendedResponse(RfcLdapResult result, RfcLdapOID responseName, Asn1OctetString responseValue)
            : base(ExtendedResponseTag, result.ResultCode, result.GetMatchedDN(), result.GetErrorMessage(), null)
        {
            if (responseName != null) Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 10), responseName.GetOctets()));
            if (responseValue != null) Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 11), responseValue.GetOctets()));
        }
    }

    /// <summary>
    /// SearchResultEntry [APPLICATION 4] ::= SEQUENCE { objectName, attributes PartialAttributeList }.
    /// </summary>
    public class RfcSearchResultEntry : Asn1Sequence, IRfcSearchResultEntry
    {
        private readonly string _ObjectName;

        /// <summary>Creates the entry.</summary>
        public RfcSearchResultEntry(RfcLdapDN objectName, PartialAttributeList attributes)
            : base(new Asn1Identifier(Asn1Identifier.Application, true, 4))
        {
            _ObjectName = objectName == null ? string.Empty : objectName.StringValue();
            Add(objectName ?? new RfcLdapDN(string.Empty));
            Add(attributes ?? new PartialAttributeList());
        }

        /// <summary>Creates the entry from text values.</summary>
        public RfcSearchResultEntry(string objectName, IDictionary<string, IEnumerable<string>> attributes)
            : this(new RfcLdapDN(objectName), ToList(attributes.ToDictionary(pair => pair.Key, pair => pair.Value.Select(value => new Asn1OctetString(value)))))
        {
        }

        /// <summary>Creates the entry from octet string values.</summary>
        public RfcSearchResultEntry(string objectName, IDictionary<string, IEnumerable<Asn1OctetString>> attributes)
            : this(new RfcLdapDN(objectName), ToList(attributes))
        {
        }

        /// <inheritdoc />
        public string ObjectName
        {
            get { return _ObjectName; }
        }

        private static PartialAttributeList ToList(IDictionary<string, IEnumerable<Asn1OctetString>> attributes)
        {
            var list = new PartialAttributeList();
            foreach (var attribute in attributes) list.Add(new PartialAttribute(new AttributeDescription(attribute.Key), attribute.Value));
            return list;
        }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A change log entry (draft-good-ldap-changelog), named changeNumber=N,cn=changelog.
    /// </summary>
    public class RfcChangeLogEntry : Rfc2251.RfcSearchResultEntry
    {
        /// <summary>Creates the entry from octet string values.</summary>
        public RfcChangeLogEntry(long changeNumber, IDictionary<string, IEnumerable<Asn1OctetString>> attributes)
            : base(CreateName(changeNumber), attributes)
        {
        }

        /// <summary>Creates the entry from text values.</summary>
        public RfcChangeLogEntry(long changeNumber, IDictionary<string, IEnumerable<string>> attributes)
            : base(CreateName(changeNumber), attributes)
        {
        }

        private static string CreateName(long changeNumber)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "changeNumber={0},cn=changelog", changeNumber);
        }
    }
}

namespace Elmerio.Product.IdentityBroker.Rfc4511
{
    /// <summary>AttributeDescription ::= LDAPString.</summary>
    public class AttributeDescription : Asn1OctetString
    {
        /// <summary>Creates the description.</summary>
        public AttributeDescription(string value)
            : base(value)
        {
        }

        /// <summary>Text to description.</summary>
        public static implicit operator AttributeDescription(string value)
        {
            return new AttributeDescription(value);
        }
    }

    /// <summary>PartialAttribute ::= SEQUENCE { type AttributeDescription, vals SET OF AttributeValue }.</summary>
    public class PartialAttribute : Asn1Sequence
    {
        /// <summary>Creates the attribute with its values.</summary>
        public PartialAttribute(AttributeDescription type, IEnumerable<Asn1OctetString> values)
        {
            if (type == null) throw new ArgumentNullException("type");
            Add(type);
            Add(new Asn1Set((values ?? Enumerable.Empty<Asn1OctetString>()).Where(value => value != null).Select(value => new Asn1OctetString(value.GetOctets())).Cast<Asn1Object>()));
        }

        /// <summary>Creates the attribute with one value.</summary>
        public PartialAttribute(AttributeDescription type, Asn1OctetString value)
            : this(type, new[] { value })
        {
        }
    }

    /// <summary>PartialAttributeList ::= SEQUENCE OF PartialAttribute.</summary>
    public class PartialAttributeList : Asn1Sequence
    {
        /// <summary>Adds an attribute.</summary>
        public void Add(PartialAttribute attribute)
        {
            base.Add(attribute);
        }
    }
}
