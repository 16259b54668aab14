/*
 * Holds a message's controls twice: as a typed list for enumeration, and as children of a
 * constructed context [0] sequence for encoding. AddControl keeps both in step, and Decode
 * rebuilds the list from a received element through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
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
            // Null is rejected before either collection changes, so the two never disagree.
            if (control == null) throw new ArgumentNullException("control");
            _Controls.Add(control);
            Add(control);
        }

        /// <summary>Decodes the [0] controls element of a message.</summary>
        public static RfcControls Decode(Asn1Element element)
        {
            var controls = new RfcControls();
            // Each child is one Control sequence whose first part is read as the OID. Later parts
            // are recognised by universal tag alone: a boolean sets criticality, an octet string
            // sets the value, and anything else is ignored. Without a boolean, the control stays
            // non-critical.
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
}
