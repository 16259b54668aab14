namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP V3 control interface.
    /// </summary>
    public interface IControl : IAsn1Object
    {
        /// <summary>
        /// The control's OID as text; Value holds its encoded payload.
        /// </summary>
        string ControlType { get; }
        Asn1OctetString Value { get; }
    }
}
