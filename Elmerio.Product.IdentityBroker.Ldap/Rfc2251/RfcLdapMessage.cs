/*
 * Turns an LDAPMessage into its message id, controls and decoded request, or builds an outgoing
 * one around a protocol operation. Decoding reads the whole body at once, so ReadContent's size
 * limit applies, then splits it into elements and passes protocolOp to RfcRequestDecoder. Both
 * constructors add the id first and the operation second, and the encoding follows that child
 * order.
 */
using System;
using System.IO;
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
            // A body with fewer than two elements, or whose first element is not a universal
            // INTEGER, is refused with ProtocolError before any of it is used.
            if (parts.Count < 2 || !parts[0].Identifier.Is(Asn1Identifier.Universal, Asn1Integer.TAG))
            {
                throw new PoorlyConstructedLDAPMessageException("LDAPMessage", RfcLDAPResultCode.ProtocolError);
            }
            _MessageId = parts[0].AsInt();
            // Controls are read only when a third element carries context tag [0]; otherwise an
            // empty list is used, so Controls is never null.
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
            // An empty control list is stored but not written, so the optional [0] element is left
            // out.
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
            // Outgoing messages have no request, so this is null for them.
            get { return _Request == null ? null : _Request.RequestDN; }
        }

        /// <inheritdoc />
        public IRfcRequest GetRequest()
        {
            return _Request;
        }
    }
}
