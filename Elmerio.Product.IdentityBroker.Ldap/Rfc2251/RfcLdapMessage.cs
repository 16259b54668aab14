using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// LDAPMessage ::= SEQUENCE { messageID, protocolOp, controls [0] OPTIONAL }.
    /// Decodes requests from a client stream and encodes responses.
    /// </summary>
    public class RfcLdapMessage : Asn1Sequence, IRfcLdapMessage
    {
        private readonly int _MessageId;
        private readonly IRfcRequest _Request;
        private readonly RfcControls _Controls;

        /// <summary>
        /// Decodes the body of an LDAPMessage whose SEQUENCE tag and length are already read.
        /// </summary>
        public RfcLdapMessage(IAdapterEngine adapterEngine, LBERDecoder decoder, Stream stream, int length)
        {
            if (decoder == null) throw new ArgumentNullException("decoder");
            var parts = decoder.DecodeAll(decoder.ReadContent(stream, length));
            if (parts.Count < 2 || !parts[0].Identifier.Is(Asn1Identifier.Universal, Asn1Integer.TAG))
            {
                throw new PoorlyConstructedLDAPMessageException("LDAPMessage", RfcLDAPResultCode.ProtocolError);
            }
            _MessageId = parts[0].AsInt();
            _Controls = parts.Count > 2 && parts[2].Identifier.Is(Asn1Identifier.Context, 0)
                ? RfcControls.Decode(parts[2])
                : new RfcControls();
            _Request = RfcRequestDecoder.Decode(parts[1], adapterEngine);
            Add(new Asn1Integer(_MessageId));
            Add(parts[1]);
        }

        /// <summary>
        /// Creates an outgoing message around a protocol operation.
        /// </summary>
        public RfcLdapMessage(Asn1Sequence protocolOp, int messageId, RfcControls controls = null)
        {
            if (protocolOp == null) throw new ArgumentNullException("protocolOp");
            _MessageId = messageId;
            _Controls = controls ?? new RfcControls();
            Add(new Asn1Integer(messageId));
            Add(protocolOp);
            if (controls != null && controls.Count > 0) Add(controls);
        }

        /// <inheritdoc />
        public int MessageId
        {
            get { return _MessageId; }
        }

        /// <inheritdoc />
        public RfcControls Controls
        {
            get { return _Controls; }
        }

        /// <inheritdoc />
        public DistinguishedName RequestDN
        {
            get { return _Request == null ? null : _Request.RequestDN; }
        }

        /// <inheritdoc />
        public IRfcRequest GetRequest()
        {
            return _Request;
        }
    }

    /// <summary>
    /// Controls ::= SEQUENCE OF Control, tagged [0].
    /// </summary>
    public class RfcControls : Asn1Sequence, IEnumerable<IRfcControl>
    {
        private readonly List<IRfcControl> _Controls = new List<IRfcControl>();

        /// <summary>Creates an empty list.</summary>
        public RfcControls()
            : base(new Asn1Identifier(Asn1Identifier.Context, true, 0))
        {
        }

        /// <summary>The controls.</summary>
        public IEnumerable<IRfcControl> Controls
        {
            get { return _Controls; }
        }

        /// <summary>Adds a control.</summary>
        public void AddControl(RfcControl control)
        {
            if (control == null) throw new ArgumentNullException("control");
            _Controls.Add(control);
            Add(control);
        }

        /// <summary>Decodes the [0] controls element of a message.</summary>
        public static RfcControls Decode(Asn1Element element)
        {
            var controls = new RfcControls();
            foreach (var item in element.Children)
            {
                var parts = item.Children;
                var oid = new RfcLdapOID(parts[0].AsString());
                var critical = false;
                Asn1OctetString value = null;
                foreach (var part in parts.Skip(1))
                {
                    if (part.Identifier.Is(Asn1Identifier.Universal, Asn1Boolean.TAG)) critical = part.AsBoolean();
                    else if (part.Identifier.Is(Asn1Identifier.Universal, Asn1OctetString.TAG)) value = new Asn1OctetString(part.Content);
                }
                controls.AddControl(new RfcControl(oid, critical, value));
            }
            return controls;
        }

        /// <inheritdoc />
        public IEnumerator<IRfcControl> GetEnumerator()
        {
            return _Controls.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Control ::= SEQUENCE { controlType, criticality DEFAULT FALSE, controlValue OPTIONAL }.
    /// </summary>
    public class RfcControl : Asn1Sequence, IRfcControl
    {
        /// <summary>Creates the control.</summary>
        public RfcControl(RfcLdapOID controlType, bool criticality, Asn1OctetString controlValue)
        {
            if (controlType == null) throw new ArgumentNullException("controlType");
            ControlType = controlType;
            Criticality = new Asn1Boolean(criticality);
            ControlValue = controlValue;
            Add(controlType);
            if (criticality) Add(Criticality);
            Add(controlValue);
        }

        /// <inheritdoc />
        public RfcLdapOID ControlType { get; private set; }

        /// <inheritdoc />
        public Asn1Boolean Criticality { get; private set; }

        /// <inheritdoc />
        public Asn1OctetString ControlValue { get; private set; }
    }

    /// <summary>
    /// The value of the simple paged results control (RFC 2696): SEQUENCE { size INTEGER, cookie OCTET STRING }.
    /// </summary>
    public class PagedResultsSearchControlValue
    {
        /// <summary>Decodes the control value.</summary>
        public PagedResultsSearchControlValue(LBERDecoder decoder, Stream stream, int length)
        {
            var sequence = decoder.Decode(stream);
            var parts = sequence.Children;
            PageSize = parts[0].AsInt();
            Cookie = parts.Count > 1 ? parts[1].AsString() : string.Empty;
        }

        /// <summary>The requested page size.</summary>
        public int PageSize { get; private set; }

        /// <summary>The cookie as text.</summary>
        public string Cookie { get; private set; }
    }

    /// <summary>LDAPDN ::= LDAPString.</summary>
    public class RfcLdapDN : Asn1OctetString
    {
        /// <summary>Creates the DN.</summary>
        public RfcLdapDN(string value)
            : base(value ?? string.Empty)
        {
        }

        /// <summary>Text to DN.</summary>
        public static implicit operator RfcLdapDN(string value)
        {
            return new RfcLdapDN(value);
        }

        /// <summary>Distinguished name to DN.</summary>
        public static implicit operator RfcLdapDN(DistinguishedName value)
        {
            return new RfcLdapDN(value == null ? string.Empty : value.ToString());
        }
    }

    /// <summary>LDAPString ::= OCTET STRING (UTF-8).</summary>
    public class RfcLdapString : Asn1OctetString
    {
        /// <summary>Creates the string.</summary>
        public RfcLdapString(string value)
            : base(value ?? string.Empty)
        {
        }

        /// <summary>Text to LDAPString.</summary>
        public static implicit operator RfcLdapString(string value)
        {
            return new RfcLdapString(value);
        }
    }

    /// <summary>LDAPOID ::= OCTET STRING.</summary>
    public class RfcLdapOID : Asn1OctetString
    {
        /// <summary>Creates the OID.</summary>
        public RfcLdapOID(string value)
            : base(value ?? string.Empty)
        {
        }
    }

    /// <summary>Referral ::= SEQUENCE OF URI, tagged [3].</summary>
    public class RfcReferral : Asn1Sequence
    {
        /// <summary>Creates the referral.</summary>
        public RfcReferral(IEnumerable<string> uris)
            : base(new Asn1Identifier(Asn1Identifier.Context, true, 3))
        {
            foreach (var uri in uris) Add(new Asn1OctetString(uri));
        }
    }

    /// <summary>
    /// Thrown when a client message cannot be decoded.
    /// </summary>
    public class PoorlyConstructedLDAPMessageException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public PoorlyConstructedLDAPMessageException(string message, RfcLDAPResultCode ldapResultCode)
            : base(message)
        {
            LdapResultCode = ldapResultCode;
        }

        /// <summary>Creates the exception with its cause.</summary>
        public PoorlyConstructedLDAPMessageException(string message, Exception innerException, RfcLDAPResultCode ldapResultCode)
            : base(message, innerException)
        {
            LdapResultCode = ldapResultCode;
        }

        /// <summary>The result code to answer with.</summary>
        public RfcLDAPResultCode LdapResultCode { get; private set; }
    }
}
