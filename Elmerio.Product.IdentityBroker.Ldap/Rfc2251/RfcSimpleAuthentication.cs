namespace Elmerio.Product.IdentityBroker.Rfc2251
{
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
}
