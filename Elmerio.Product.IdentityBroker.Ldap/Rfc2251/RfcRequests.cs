using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Filters;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>The scope of a search.</summary>
    public enum RfcSearchScope
    {
        /// <summary>baseObject (0).</summary>
        baseObject = 0,
        /// <summary>baseObject (0).</summary>
        BaseObject = 0,
        /// <summary>singleLevel (1).</summary>
        singleLevel = 1,
        /// <summary>singleLevel (1).</summary>
        SingleLevel = 1,
        /// <summary>wholeSubtree (2).</summary>
        subtree = 2,
        /// <summary>wholeSubtree (2).</summary>
        WholeSubtree = 2
    }

    /// <summary>What the attribute list of a search asks for.</summary>
    public enum RfcAttributeSelectionChoice
    {
        /// <summary>The list could not be read.</summary>
        InvalidAttributes,
        /// <summary>"1.1" alone: no attributes.</summary>
        NoAttributes,
        /// <summary>Named attributes only.</summary>
        List,
        /// <summary>An empty list or "*": all user attributes.</summary>
        AllUserAttributes,
        /// <summary>All user attributes, under the change log's name.</summary>
        All = AllUserAttributes,
        /// <summary>"+": all operational attributes (and the named ones).</summary>
        AllOperationalAttributes,
        /// <summary>"*" and "+": every attribute.</summary>
        AllAttributes,
        /// <summary>Every attribute, under the change log's name.</summary>
        AllOperational = AllAttributes
    }

    /// <summary>Base of decoded requests.</summary>
    public abstract class RfcRequestBase : IRfcRequest
    {
        /// <summary>Creates the request.</summary>
        protected RfcRequestBase(LogicalRequestType requestType, string dn)
        {
            RequestType = requestType;
            RequestDNString = dn ?? string.Empty;
            RequestDN = TryParse(RequestDNString);
        }

        /// <inheritdoc />
        public LogicalRequestType RequestType { get; protected set; }

        /// <inheritdoc />
        public DistinguishedName RequestDN { get; private set; }

        /// <summary>The DN as sent.</summary>
        public string RequestDNString { get; private set; }

        /// <summary>Parses a DN; null when it is empty or does not parse.</summary>
        public static DistinguishedName TryParse(string dn)
        {
            if (string.IsNullOrWhiteSpace(dn)) return null;
            try
            {
                return (DistinguishedName)dn;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>The authentication choice of a bind.</summary>
    public abstract class RfcAuthenticationChoice
    {
    }

    /// <summary>simple [0] OCTET STRING.</summary>
    public class RfcSimpleAuthentication : RfcAuthenticationChoice
    {
        /// <summary>Creates the choice.</summary>
        public RfcSimpleAuthentication(byte[] password)
        {
            Password = password ?? new byte[0];
        }

        /// <summary>The password octets.</summary>
        public byte[] Password { get; private set; }
    }

    /// <summary>sasl [3] SaslCredentials.</summary>
    public class RfcSASLAuthentication : RfcAuthenticationChoice
    {
        /// <summary>Creates the choice.</summary>
        public RfcSASLAuthentication(string mechanism, byte[] credentials)
        {
            Mechanism = mechanism;
            Credentials = credentials;
        }

        /// <summary>The SASL mechanism.</summary>
        public string Mechanism { get; private set; }

        /// <summary>The credentials, or null.</summary>
        public byte[] Credentials { get; private set; }
    }

    /// <summary>BindRequest [APPLICATION 0].</summary>
    public class RfcBindRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcBindRequest(int version, string name, RfcAuthenticationChoice authenticationChoice)
            : base(LogicalRequestType.Bind, name)
        {
            Version = new Asn1Integer(version);
            Name = name ?? string.Empty;
            AuthenticationChoice = authenticationChoice;
        }

        /// <summary>The protocol version.</summary>
        public Asn1Integer Version { get; private set; }

        /// <summary>The bind name as sent.</summary>
        public string Name { get; private set; }

        /// <summary>The authentication choice.</summary>
        public RfcAuthenticationChoice AuthenticationChoice { get; private set; }
    }

    /// <summary>UnbindRequest [APPLICATION 2].</summary>
    public class RfcUnbindRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcUnbindRequest()
            : base(LogicalRequestType.Unbind, null)
        {
        }
    }

    /// <summary>AbandonRequest [APPLICATION 16].</summary>
    public class RfcAbandonRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcAbandonRequest(int messageId)
            : base(LogicalRequestType.Abandon, null)
        {
            MessageId = messageId;
        }

        /// <summary>The id of the message to abandon.</summary>
        public int MessageId { get; private set; }
    }

    /// <summary>The attribute list of a search request.</summary>
    public class RfcAttributeSelection : IRfcAttributeSelection
    {
        /// <summary>Reads what the list asks for.</summary>
        public RfcAttributeSelection(IEnumerable<string> attributes)
        {
            AttributeDescriptions = new HashSet<string>(attributes ?? Enumerable.Empty<string>(), StringComparer.InvariantCultureIgnoreCase);
            var all = AttributeDescriptions.Contains("*");
            var operational = AttributeDescriptions.Contains("+");
            if (all && operational) AttributeSelectionChoice = RfcAttributeSelectionChoice.AllAttributes;
            else if (operational) AttributeSelectionChoice = RfcAttributeSelectionChoice.AllOperationalAttributes;
            else if (all || AttributeDescriptions.Count == 0) AttributeSelectionChoice = RfcAttributeSelectionChoice.AllUserAttributes;
            else if (AttributeDescriptions.Count == 1 && AttributeDescriptions.Contains("1.1")) AttributeSelectionChoice = RfcAttributeSelectionChoice.NoAttributes;
            else if (AttributeDescriptions.Any(string.IsNullOrWhiteSpace)) AttributeSelectionChoice = RfcAttributeSelectionChoice.InvalidAttributes;
            else AttributeSelectionChoice = RfcAttributeSelectionChoice.List;
        }

        /// <inheritdoc />
        public HashSet<string> AttributeDescriptions { get; private set; }

        /// <inheritdoc />
        public RfcAttributeSelectionChoice AttributeSelectionChoice { get; private set; }
    }

    /// <summary>SearchRequest [APPLICATION 3].</summary>
    public class RfcSearchRequest : RfcRequestBase, IRfcSearchRequest
    {
        /// <summary>Creates the request.</summary>
        public RfcSearchRequest(string baseObject, RfcSearchScope scope, int derefAliases, int sizeLimit, int timeLimit, bool typesOnly, IFilter filter, RfcAttributeSelection attributes)
            : base(Classify(baseObject, scope), baseObject)
        {
            BaseObject = baseObject ?? string.Empty;
            Scope = scope;
            DerefAliases = derefAliases;
            SizeLimit = sizeLimit;
            TimeLimit = timeLimit;
            TypesOnly = typesOnly;
            Filter = filter;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public string BaseObject { get; private set; }

        /// <inheritdoc />
        public RfcSearchScope Scope { get; private set; }

        /// <summary>derefAliases.</summary>
        public int DerefAliases { get; private set; }

        /// <summary>The size limit; 0 is none.</summary>
        public int SizeLimit { get; private set; }

        /// <summary>The time limit in seconds; 0 is none.</summary>
        public int TimeLimit { get; private set; }

        /// <summary>typesOnly.</summary>
        public bool TypesOnly { get; private set; }

        /// <summary>The filter.</summary>
        public IFilter Filter { get; private set; }

        /// <summary>The attribute list.</summary>
        public RfcAttributeSelection Attributes { get; private set; }

        private static LogicalRequestType Classify(string baseObject, RfcSearchScope scope)
        {
            var name = (baseObject ?? string.Empty).Trim();
            if (name.Length == 0 && scope == RfcSearchScope.baseObject) return LogicalRequestType.RootDse;
            if (string.Equals(name, "cn=schema", StringComparison.OrdinalIgnoreCase)) return LogicalRequestType.Schema;
            if (string.Equals(name, "cn=changelog", StringComparison.OrdinalIgnoreCase)) return LogicalRequestType.Changelog;
            return LogicalRequestType.Search;
        }
    }

    /// <summary>AddRequest [APPLICATION 8].</summary>
    public class RfcAddRequest : RfcRequestBase, IRfcAddRequest
    {
        /// <summary>The attribute that carries a password (RFC 2256).</summary>
        public const string UserPasswordAttribute = Rfc2256.Rfc2256AttributeTypes.UserPassword;

        /// <summary>Creates the request.</summary>
        public RfcAddRequest(string entry, IDictionary<string, IEnumerable<byte[]>> attributes, IAdapterEngine adapterEngine)
            : base(LogicalRequestType.Add, entry)
        {
            AttributesDictionary = new Dictionary<string, IEnumerable<byte[]>>(attributes, StringComparer.InvariantCultureIgnoreCase);
            // An add that carries userPassword for an entry that already exists sets its password.
            if (AttributesDictionary.ContainsKey(UserPasswordAttribute) && RequestDN != null && adapterEngine != null && EntryExists(adapterEngine, RequestDN))
            {
                RequestType = LogicalRequestType.AddSetPassword;
            }
        }

        /// <inheritdoc />
        public IDictionary<string, IEnumerable<byte[]>> AttributesDictionary { get; private set; }

        private static bool EntryExists(IAdapterEngine adapterEngine, DistinguishedName dn)
        {
            var adapter = RequestHandlers.Handlers.RequestHandlerAdapterEngineExtentions.AdapterByDn(adapterEngine, dn);
            return adapter != null && adapter.Adapter.GetContext().GetEntities().Any(entity => entity.DN == dn);
        }
    }

    /// <summary>DelRequest [APPLICATION 10].</summary>
    public class RfcDelRequest : RfcRequestBase, IRfcDelRequest
    {
        /// <summary>Creates the request.</summary>
        public RfcDelRequest(string dn)
            : base(LogicalRequestType.Delete, dn)
        {
        }
    }

    /// <summary>ModifyDNRequest [APPLICATION 12].</summary>
    public class RfcModifyDNRequest : RfcRequestBase, IRfcModifyDNRequest
    {
        private readonly string _NewSuperior;

        /// <summary>Creates the request.</summary>
        public RfcModifyDNRequest(string entry, string newRelativeDN, bool deleteOldRDN, string newSuperior)
            : base(LogicalRequestType.ModifyDn, entry)
        {
            NewRelativeDN = newRelativeDN;
            DeleteOldRDN = deleteOldRDN;
            _NewSuperior = newSuperior;
        }

        /// <inheritdoc />
        public string NewRelativeDN { get; private set; }

        /// <inheritdoc />
        public bool DeleteOldRDN { get; private set; }

        /// <inheritdoc />
        public bool TryGetNewSuperior(out string newSuperior)
        {
            newSuperior = _NewSuperior;
            return !string.IsNullOrEmpty(_NewSuperior);
        }
    }

    /// <summary>AttributeValueAssertion ::= SEQUENCE { attributeDesc, assertionValue }.</summary>
    public class RfcAttributeValueAssertion
    {
        /// <summary>Creates the assertion.</summary>
        public RfcAttributeValueAssertion(string attributeDescription, byte[] assertionValue)
        {
            AttributeDescription = attributeDescription;
            AssertionValue = assertionValue ?? new byte[0];
        }

        /// <summary>The attribute.</summary>
        public string AttributeDescription { get; private set; }

        /// <summary>The value octets.</summary>
        public byte[] AssertionValue { get; private set; }

        /// <summary>The value as UTF-8 text.</summary>
        public string AssertionValueString
        {
            get { return Encoding.UTF8.GetString(AssertionValue); }
        }
    }

    /// <summary>CompareRequest [APPLICATION 14].</summary>
    public class RfcCompareRequest : RfcRequestBase, IRfcCompareRequest
    {
        /// <summary>Creates the request.</summary>
        public RfcCompareRequest(string entry, RfcAttributeValueAssertion assertion)
            : base(LogicalRequestType.Compare, entry)
        {
            AttributeValueAssertion = assertion;
        }

        /// <inheritdoc />
        public RfcAttributeValueAssertion AttributeValueAssertion { get; private set; }
    }

    /// <summary>The members of a modify request that the handlers use.</summary>
    public interface IRfcModifyRequest : IRfcRequest
    {
        /// <summary>The changes in request order.</summary>
        IEnumerable<IModifyRequestOperation> GetModifications();
    }

    /// <summary>ModifyRequest [APPLICATION 6].</summary>
    public class RfcModifyRequest : RfcRequestBase, IRfcModifyRequest
    {
        private readonly IList<IModifyRequestOperation> _Modifications;

        /// <summary>Creates the request.</summary>
        public RfcModifyRequest(string entry, IList<IModifyRequestOperation> modifications)
            : base(LogicalRequestType.Modify, entry)
        {
            _Modifications = modifications;
            // A modify that only touches userPassword sets or changes the password.
            if (_Modifications.Count > 0 && _Modifications.All(op => string.Equals(op.GetAttribute(), RfcAddRequest.UserPasswordAttribute, StringComparison.OrdinalIgnoreCase)))
            {
                RequestType = LogicalRequestType.ModifySetOrChangePassword;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IModifyRequestOperation> GetModifications()
        {
            return _Modifications;
        }
    }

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
            Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 0), Encoding.UTF8.GetBytes(requestName)));
            if (requestValue != null) Add(new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, 1), requestValue));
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
            get { return null; }
        }
    }

    /// <summary>
    /// Turns a decoded protocolOp element into its request.
    /// </summary>
    public static class RfcRequestDecoder
    {
        /// <summary>Decodes the request.</summary>
        public static IRfcRequest Decode(Asn1Element op, IAdapterEngine adapterEngine)
        {
            if (op.Identifier.TagClass != Asn1Identifier.Application)
            {
                throw new PoorlyConstructedLDAPMessageException(op.Identifier.ToString(), RfcLDAPResultCode.ProtocolError);
            }
            switch (op.Identifier.Tag)
            {
                case 0: return DecodeBind(op);
                case 2: return new RfcUnbindRequest();
                case 3: return DecodeSearch(op, adapterEngine);
                case 6: return DecodeModify(op);
                case 8: return DecodeAdd(op, adapterEngine);
                case 10: return new RfcDelRequest(op.AsString());
                case 12: return DecodeModifyDN(op);
                case 14: return DecodeCompare(op);
                case 16: return new RfcAbandonRequest(op.AsInt());
                case 23: return DecodeExtended(op);
                default: throw new PoorlyConstructedLDAPMessageException(op.Identifier.ToString(), RfcLDAPResultCode.ProtocolError);
            }
        }

        /// <summary>Decodes a request of an LBURP update operation list.</summary>
        public static IRfcRequest DecodeOperation(Asn1Element op, IAdapterEngine adapterEngine)
        {
            return Decode(op, adapterEngine);
        }

        private static IRfcRequest DecodeBind(Asn1Element op)
        {
            var parts = op.Children;
            var version = parts[0].AsInt();
            var name = parts[1].AsString();
            var auth = parts[2];
            RfcAuthenticationChoice choice;
            if (auth.Identifier.Is(Asn1Identifier.Context, 0))
            {
                choice = new RfcSimpleAuthentication(auth.Content);
            }
            else if (auth.Identifier.Is(Asn1Identifier.Context, 3))
            {
                var sasl = auth.Children;
                choice = new RfcSASLAuthentication(sasl[0].AsString(), sasl.Count > 1 ? sasl[1].Content : null);
            }
            else
            {
                throw new PoorlyConstructedLDAPMessageException(auth.Identifier.ToString(), RfcLDAPResultCode.ProtocolError);
            }
            return new RfcBindRequest(version, name, choice);
        }

        private static IRfcRequest DecodeSearch(Asn1Element op, IAdapterEngine adapterEngine)
        {
            var parts = op.Children;
            var attributes = parts.Count > 7 ? parts[7].Children.Select(part => part.AsString()) : Enumerable.Empty<string>();
            return new RfcSearchRequest(
                parts[0].AsString(),
                (RfcSearchScope)parts[1].AsInt(),
                parts[2].AsInt(),
                parts[3].AsInt(),
                parts[4].AsInt(),
                parts[5].AsBoolean(),
                FilterDecoder.Decode(parts[6], adapterEngine),
                new RfcAttributeSelection(attributes));
        }

        private static IRfcRequest DecodeModify(Asn1Element op)
        {
            var parts = op.Children;
            var modifications = parts[1].Children
                .Select(change =>
                {
                    var changeParts = change.Children;
                    var attribute = changeParts[1].Children;
                    return (IModifyRequestOperation)new ModifyRequestOperation(
                        (LDAPModifyOperation)changeParts[0].AsInt(),
                        attribute[0].AsString(),
                        attribute.Count > 1 ? attribute[1].Children.Select(value => value.Content).ToArray() : new byte[0][]);
                })
                .ToList();
            return new RfcModifyRequest(parts[0].AsString(), modifications);
        }

        private static IRfcRequest DecodeAdd(Asn1Element op, IAdapterEngine adapterEngine)
        {
            var parts = op.Children;
            var attributes = new Dictionary<string, IEnumerable<byte[]>>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var attribute in parts[1].Children)
            {
                var attributeParts = attribute.Children;
                var name = attributeParts[0].AsString();
                var values = attributeParts.Count > 1 ? attributeParts[1].Children.Select(value => value.Content).ToList() : new List<byte[]>();
                IEnumerable<byte[]> existing;
                attributes[name] = attributes.TryGetValue(name, out existing) ? existing.Concat(values).ToList() : values;
            }
            return new RfcAddRequest(parts[0].AsString(), attributes, adapterEngine);
        }

        private static IRfcRequest DecodeModifyDN(Asn1Element op)
        {
            var parts = op.Children;
            var newSuperior = parts.Count > 3 && parts[3].Identifier.Is(Asn1Identifier.Context, 0) ? parts[3].AsString() : null;
            return new RfcModifyDNRequest(parts[0].AsString(), parts[1].AsString(), parts[2].AsBoolean(), newSuperior);
        }

        private static IRfcRequest DecodeCompare(Asn1Element op)
        {
            var parts = op.Children;
            var ava = parts[1].Children;
            return new RfcCompareRequest(parts[0].AsString(), new RfcAttributeValueAssertion(ava[0].AsString(), ava[1].Content));
        }

        private static IRfcRequest DecodeExtended(Asn1Element op)
        {
            var parts = op.Children;
            var name = parts.First(part => part.Identifier.Is(Asn1Identifier.Context, 0)).AsString();
            var value = parts.FirstOrDefault(part => part.Identifier.Is(Asn1Identifier.Context, 1));
            return new RfcExtendedRequest(name, value == null ? null : value.Content);
        }
    }
}

namespace Elmerio.Product.IdentityBroker.ModifyRequestOperations
{
    /// <summary>The operation of a modify change (RFC 4511: add 0, delete 1, replace 2).</summary>
    public enum LDAPModifyOperation
    {
        /// <summary>An operation that is not supported.</summary>
        Unspecified = -1,
        /// <summary>add (0).</summary>
        AttributeValueAdd = 0,
        /// <summary>add (0).</summary>
        Add = 0,
        /// <summary>delete (1).</summary>
        AttributeValueDelete = 1,
        /// <summary>delete (1).</summary>
        Delete = 1,
        /// <summary>replace (2).</summary>
        AttributeValueReplace = 2,
        /// <summary>replace (2).</summary>
        Replace = 2
    }

    /// <summary>One change of a modify request.</summary>
    public interface IModifyRequestOperation
    {
        /// <summary>The operation.</summary>
        LDAPModifyOperation GetOperation();

        /// <summary>The attribute name.</summary>
        string GetAttribute();

        /// <summary>The values.</summary>
        IEnumerable<byte[]> GetValues();
    }

    /// <summary>A decoded modify change.</summary>
    public class ModifyRequestOperation : IModifyRequestOperation
    {
        private readonly LDAPModifyOperation _Operation;
        private readonly string _Attribute;
        private readonly IEnumerable<byte[]> _Values;

        /// <summary>Creates the change.</summary>
        public ModifyRequestOperation(LDAPModifyOperation operation, string attribute, IEnumerable<byte[]> values)
        {
            _Operation = Enum.IsDefined(typeof(LDAPModifyOperation), operation) ? operation : LDAPModifyOperation.Unspecified;
            _Attribute = attribute;
            _Values = values;
        }

        /// <inheritdoc />
        public LDAPModifyOperation GetOperation()
        {
            return _Operation;
        }

        /// <inheritdoc />
        public string GetAttribute()
        {
            return _Attribute;
        }

        /// <inheritdoc />
        public IEnumerable<byte[]> GetValues()
        {
            return _Values;
        }
    }
}
