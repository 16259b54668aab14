/*
 * Builds one LDAP control both as typed properties and as an ASN.1 sequence whose children follow
 * the Control field order.
 */
using System;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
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
            // Criticality is encoded only when true, since its default is FALSE. The Criticality
            // property still holds an Asn1Boolean in both cases.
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
}
