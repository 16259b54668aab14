using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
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
}
